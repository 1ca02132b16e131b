/*
 * Hands handlers two byte arrays, a serialized form and a put-mode image, together with a fitting
 * DataTable. None of the three has a setter.
 */
using System.Data;

namespace ZalveZa.WP.IArgs
{
    public class TSFittingInfoArgs
    {
        private byte[] _Serialize;
        private byte[] _PutModeImg;
        private DataTable _DTFitting;
        public byte[] Serialize
        {
            get { return _Serialize; }
        }
        public byte[] PutModeImg
        {
            get { return _PutModeImg; }
        }
        public DataTable DTFitting
        {
            get { return _DTFitting; }
        }
        /// <summary>
        /// The table comes between the two arrays in the parameter list. The arrays and table are
        /// stored by reference, not copied.
        /// </summary>
        public TSFittingInfoArgs(byte[] bSerialize, DataTable dtFitting, byte[] bPutModeImg)
        {
            _Serialize = bSerialize;
            _PutModeImg = bPutModeImg;
            _DTFitting = dtFitting;
        }
    }
}
