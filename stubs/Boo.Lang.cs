// Stand-in for the namespace Boo.Lang, which one script names in a using and nothing uses: empty.
namespace Boo.Lang {
}
