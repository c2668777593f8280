namespace GrimrockModelToolkit.FileFormats.Assimp
{
    /// <summary>
    /// The optional Assimp post-processing steps of a model import; all off by default.
    /// </summary>
    public class GMTAssimpBridgeImportOptions
    {
        public bool FixInFacingNormals;
        public bool FlipWindingOrder;
        public bool FlipUVs;
        public bool CalculateTangentSpace;
        public bool GenerateNormals;
        public bool GenerateSmoothNormals;
        public bool OptimizeMeshes;
        public bool OptimizeGraph;
    }
}
