// A namespace of the CAD library's platform control assembly (devDept.Eyeshot.Control) that TSDrawWindowCal
// imports and takes nothing from: declared empty so its using directive stands.
namespace devDept.Eyeshot.Control { }
