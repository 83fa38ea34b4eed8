/// <summary>
/// Node buff item types of the level data (compared with a node's buffID): the spider is buff 12 (the
/// scene gives the spider card buffID 12); the diffuse card shows no number and takes 35, clear of
/// every literal buff id.
/// </summary>
public enum LevelNodeItemType
{
	NodeBuffItemTypeSpiderPascal=12,
	
	NodeBuffItemTypeDiffuseAllOppositeNumPascal=35,
}
