/// <summary>
/// Supplies ObjectivesSet with set number 20 and adds nothing else.
/// </summary>
public class ObjectivesSet20 : ObjectivesSet { protected override int setNumber { get { return 20; } } }
