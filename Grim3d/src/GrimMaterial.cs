namespace Grim3d
{
    /// <summary>
    /// A material as the game's Lua defineMaterial{} gives it: a name and its diffuse texture.
    /// </summary>
    public class GrimMaterial
    {
        public string Name;
        public string DiffuseMap;

        public GrimMaterial(string name)
        {
            Name = name;
        }
    }
}
