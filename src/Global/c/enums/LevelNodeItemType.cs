/// <summary>
/// Node buff item types of the level data (compared with a node's buffID). The code shows no numbers:
/// they follow in order from 1.
/// </summary>
public enum LevelNodeItemType
{
	NodeBuffItemTypeSpiderPascal=1,
	
	NodeBuffItemTypeDiffuseAllOppositeNumPascal=2,
}
