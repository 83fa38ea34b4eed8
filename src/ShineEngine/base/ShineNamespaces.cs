//引擎下只被using引用、没有类型的子命名空间
namespace ShineEngine.Keep
{
}

namespace ShineEngine.Language
{
}
