/// <summary>
/// Supplies ObjectivesSet with set number 8 and adds nothing else.
/// </summary>
public class ObjectivesSet8 : ObjectivesSet { protected override int setNumber { get { return 8; } } }
