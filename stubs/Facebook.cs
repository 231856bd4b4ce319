// Stand-in for the Facebook SDK (Facebook.Unity): the scripts only name the namespace, so it holds one
// empty placeholder type.
namespace Facebook.Unity
{
    public static class FB { }
}
