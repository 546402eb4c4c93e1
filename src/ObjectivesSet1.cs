/// <summary>
/// Supplies ObjectivesSet with set number 1 and adds nothing else.
/// </summary>
public class ObjectivesSet1 : ObjectivesSet { protected override int setNumber { get { return 1; } } }
