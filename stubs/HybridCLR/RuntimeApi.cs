// Stand-in for HybridCLR's runtime API (HybridCLR): on .NET every generic instance already runs,
// so loading the AOT assemblies' metadata has nothing to add and succeeds.
namespace HybridCLR
{
    public enum HomologousImageMode { Consistent, SuperSet }

    public enum LoadImageErrorCode { OK = 0 }

    public static class RuntimeApi
    {
        public static LoadImageErrorCode LoadMetadataForAOTAssembly(byte[] dllBytes, HomologousImageMode mode) => LoadImageErrorCode.OK;
    }
}
