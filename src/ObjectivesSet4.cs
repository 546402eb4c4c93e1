/// <summary>
/// Supplies ObjectivesSet with set number 4 and adds nothing else.
/// </summary>
public class ObjectivesSet4 : ObjectivesSet { protected override int setNumber { get { return 4; } } }
