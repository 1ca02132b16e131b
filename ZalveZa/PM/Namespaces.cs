// A namespace that PM's (064) presentations import and that holds nothing the files use: declared empty so the
// using directives of the first commit stand.
namespace ZalveZa.Utils { }
