// Stand-in for Bright.Config (Luban's runtime): the base of every generated cfg bean.
namespace Bright.Config
{
    public abstract class BeanBase
    {
        public abstract int GetTypeId();
    }
}
