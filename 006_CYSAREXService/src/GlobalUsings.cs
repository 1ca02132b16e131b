// Names 006's files use from another namespace than the one their single built copy stands in:
// IDeviceContext, which the files take from CYSAREX.Service.Device where its second copy stood (excluded, see
// build/excluded.txt), is CYSAREX.Foundation.Data.Device's; IPackageManager, which they take from
// CYSAREX.Foundation, stands in 010 under CYSAREX.Foundation.Service.iTunes.
global using IDeviceContext = CYSAREX.Foundation.Data.Device.IDeviceContext;
global using IPackageManager = CYSAREX.Foundation.Service.iTunes.IPackageManager;
