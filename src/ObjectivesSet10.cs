/// <summary>
/// Supplies ObjectivesSet with set number 10 and adds nothing else.
/// </summary>
public class ObjectivesSet10 : ObjectivesSet { protected override int setNumber { get { return 10; } } }
