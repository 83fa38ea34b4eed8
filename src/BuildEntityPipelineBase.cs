/// <summary>
/// One build-entity pipeline step; a null result stops creation.
/// </summary>
public abstract class BuildEntityPipelineBase
{
    public abstract BuildItemEntity OnExcute(BuildItemEntity buildItemEntity);
}
