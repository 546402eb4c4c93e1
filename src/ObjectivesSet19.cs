/// <summary>
/// Supplies ObjectivesSet with set number 19 and adds nothing else.
/// </summary>
public class ObjectivesSet19 : ObjectivesSet { protected override int setNumber { get { return 19; } } }
