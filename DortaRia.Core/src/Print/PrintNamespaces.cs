// A namespace a print file imports from the maker's common tool library, of which the file uses
// nothing; it holds no types here.
namespace JaldeRo.Common.Tools
{
}
