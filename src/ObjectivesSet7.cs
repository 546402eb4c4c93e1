/// <summary>
/// Supplies ObjectivesSet with set number 7 and adds nothing else.
/// </summary>
public class ObjectivesSet7 : ObjectivesSet { protected override int setNumber { get { return 7; } } }
