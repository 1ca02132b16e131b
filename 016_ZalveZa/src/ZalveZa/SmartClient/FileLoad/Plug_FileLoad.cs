/*
 * A FileLoadBase subclass that passes every constructor argument straight to the base and supplies
 * a GetBlockData that returns null for every requested range.
 */
namespace ZalveZa.SmartClient.FileLoad
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class Plug_FileLoad : FileLoadBase
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Plug_FileLoad(string AppName, string Ossdir, long FileSize, DateTime LastWriteTime, string Downdir, int ThreadCount, int BlockSize, int MaxThreadCount, List<Exception> exList) : base(AppName, Ossdir, FileSize, LastWriteTime, Downdir, ThreadCount, BlockSize, MaxThreadCount, exList){}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override byte[] GetBlockData(string OssShotName, long pos, int blocksize, int maxBlockSize)
        {
            return null;
        }
    }
}
