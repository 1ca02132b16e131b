// A stand-in for devDept.Graphics (part of the Eyeshot CAD library): materials and background settings that
// parts 070 and 074 set; they hold values only.
using System.Drawing;

namespace devDept.Graphics
{
    public enum projectionType { Perspective, Orthographic }
    public enum textureFilteringFunctionType { Nearest, Linear, NearestMipmapNearest, LinearMipmapLinear }
    public enum backgroundStyleType { Solid, LinearGradient, CubeMap, Image }

    public class Material
    {
        public string Name { get; set; }
        public Color Ambient { get; set; }
        public Color Diffuse { get; set; }
        public Color Specular { get; set; }
        public float Shininess { get; set; }
        public float Reflectivity { get; set; }
        public float Environment { get; set; }
        public Image TextureImage { get; set; }
        public Image ReflectionImage { get; set; }
        public string Description { get; set; }
        public textureFilteringFunctionType MinifyingFunction { get; set; }
        public Material() { }
        public Material(Color diffuse) { Diffuse = diffuse; }
        public Material(Image texture) { TextureImage = texture; }
        public Material(string name, Color diffuse) { Name = name; Diffuse = diffuse; }
        public Material(Color ambient, Color diffuse, Color specular, float shininess, float environment, Image texture, Image reflection)
        { Ambient = ambient; Diffuse = diffuse; Specular = specular; Shininess = shininess; Environment = environment; TextureImage = texture; ReflectionImage = reflection; }
        public Material(Color ambient, Color diffuse, float shininess, float reflectivity, Image texture)
        { Ambient = ambient; Diffuse = diffuse; Shininess = shininess; Reflectivity = reflectivity; TextureImage = texture; }
    }

    public class BackgroundSettings
    {
        public backgroundStyleType StyleMode { get; set; }
        public backgroundStyleType Style { get => StyleMode; set => StyleMode = value; }
        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }
        public BackgroundSettings() { }
        public BackgroundSettings(backgroundStyleType style, Color bottom, Color intermediate, Color top, double intermediatePosition, Image image)
        { StyleMode = style; BottomColor = bottom; TopColor = top; }
    }
}

namespace devDept.Graphics
{
    /// <summary>The OpenGL calls the overlay drawing makes (colour logic operations); nothing is drawn here, so they do nothing.</summary>
    public static class OpenGL
    {
        public static class gl
        {
            public static void Enable(int capability) { }
            public static void Disable(int capability) { }
            public static void LogicOp(int operation) { }
        }
    }
}
