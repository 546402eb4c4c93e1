/// <summary>
/// Supplies ObjectivesSet with set number 9 and adds nothing else.
/// </summary>
public class ObjectivesSet9 : ObjectivesSet { protected override int setNumber { get { return 9; } } }
