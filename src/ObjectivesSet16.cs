/// <summary>
/// Supplies ObjectivesSet with set number 16 and adds nothing else.
/// </summary>
public class ObjectivesSet16 : ObjectivesSet { protected override int setNumber { get { return 16; } } }
