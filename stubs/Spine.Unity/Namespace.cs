// Stand-in for Spine's Unity runtime: named only in a `using` line, so empty.
namespace Spine.Unity { }
