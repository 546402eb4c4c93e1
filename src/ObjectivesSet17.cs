/// <summary>
/// Supplies ObjectivesSet with set number 17 and adds nothing else.
/// </summary>
public class ObjectivesSet17 : ObjectivesSet { protected override int setNumber { get { return 17; } } }
