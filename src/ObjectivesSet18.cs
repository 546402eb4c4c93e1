/// <summary>
/// Supplies ObjectivesSet with set number 18 and adds nothing else.
/// </summary>
public class ObjectivesSet18 : ObjectivesSet { protected override int setNumber { get { return 18; } } }
