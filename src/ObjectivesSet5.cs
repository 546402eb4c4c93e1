/// <summary>
/// Supplies ObjectivesSet with set number 5 and adds nothing else.
/// </summary>
public class ObjectivesSet5 : ObjectivesSet { protected override int setNumber { get { return 5; } } }
