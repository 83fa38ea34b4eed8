/// <summary>
/// Holds two plain integer fields, Type and Id, with no behaviour.
/// </summary>
public class DiyCollectionInfo
{
    public int Type;
    public int Id;
}
