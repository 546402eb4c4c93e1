/// <summary>
/// Supplies ObjectivesSet with set number 12 and adds nothing else.
/// </summary>
public class ObjectivesSet12 : ObjectivesSet { protected override int setNumber { get { return 12; } } }
