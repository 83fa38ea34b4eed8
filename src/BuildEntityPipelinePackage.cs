/// <summary>
/// Final pipeline step: it calls CreateBuildItemEntity and passes the entity on.
/// </summary>
public class BuildEntityPipelinePackage : BuildEntityPipelineBase
{
    public override BuildItemEntity OnExcute(BuildItemEntity buildItemEntity)
    {
        buildItemEntity.CreateBuildItemEntity();
        return buildItemEntity;
    }
}
