// Stand-in for Unity Standard Assets' CrossPlatformInput. The game only imports the namespace
// (slusanjeIsmaranje.cs), so it holds one placeholder type for the `using` to compile.
namespace UnityStandardAssets.CrossPlatformInput
{
    internal class CrossPlatformInputPlaceholder
    {
    }
}
