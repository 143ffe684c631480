// Stand-in for Coffee's UI extensions (UIParticle): named only in a `using` line, so empty.
namespace Coffee.UIExtensions { }
