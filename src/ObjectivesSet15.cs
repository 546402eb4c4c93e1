/// <summary>
/// Supplies ObjectivesSet with set number 15 and adds nothing else.
/// </summary>
public class ObjectivesSet15 : ObjectivesSet { protected override int setNumber { get { return 15; } } }
