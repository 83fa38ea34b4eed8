/// <summary>
/// Declares an empty public class that has no fields, properties or methods.
/// </summary>
public class BuildingControl
{

}
