/// <summary>
/// Supplies ObjectivesSet with set number 6 and adds nothing else.
/// </summary>
public class ObjectivesSet6 : ObjectivesSet { protected override int setNumber { get { return 6; } } }
