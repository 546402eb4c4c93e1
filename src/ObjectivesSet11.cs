/// <summary>
/// Supplies ObjectivesSet with set number 11 and adds nothing else.
/// </summary>
public class ObjectivesSet11 : ObjectivesSet { protected override int setNumber { get { return 11; } } }
