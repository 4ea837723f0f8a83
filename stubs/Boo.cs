// Stand-in for the Boo.Lang.Runtime namespace that six scripts import and none uses: one empty type.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices { }
}
