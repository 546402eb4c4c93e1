/// <summary>
/// Supplies ObjectivesSet with set number 2 and adds nothing else.
/// </summary>
public class ObjectivesSet2 : ObjectivesSet { protected override int setNumber { get { return 2; } } }
