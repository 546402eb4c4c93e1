/// <summary>
/// Supplies ObjectivesSet with set number 3 and adds nothing else.
/// </summary>
public class ObjectivesSet3 : ObjectivesSet { protected override int setNumber { get { return 3; } } }
