/// <summary>
/// Supplies ObjectivesSet with set number 14 and adds nothing else.
/// </summary>
public class ObjectivesSet14 : ObjectivesSet { protected override int setNumber { get { return 14; } } }
