using ShineEngine;

/// <summary>
/// 配置基类(各表配置的共同父类,读写由各表的toReadBytesFull/toWriteBytesFull完成)
/// </summary>
public class BaseConfig:BaseData
{
}
