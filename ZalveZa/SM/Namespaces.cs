// Namespaces that the SM files (068) import and that hold nothing the files use: declared empty so the using
// directives of the first commit stand.
namespace ZalveZa.Perm { }
