using System;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALPM;
using ZENROVIO.BLLCommon;
using C = ZENROVIO.DALFactoryPM.DataOpeartion;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPM
{
    /// <summary>
    /// The purchase application (PM's page 39010, object 20102): a new one or its record's edit saved; deleted with its
    /// lines, approved or unapproved, completed or reopened, canceled from the applications' list (39009); its chosen lines
    /// closed or reopened from either page.
    /// </summary>
    public class BLLApplicationHeader : BLLObjectBase
    {
        public IDALApplicationHeader mApplicationHeader;
        public IDALApplicationDetail mApplicationDetail;

        public BLLApplicationHeader()
        {
            mApplicationHeader = C.CreateApplicationHeader();
            mApplicationDetail = C.CreateApplicationDetail();
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string Method = "";
            switch (iSPType)
            {
                case 2010200:
                    Method = "Insert";
                    break;
                case 2010201:
                    Method = "Update";
                    break;
                case 2010202:
                    Method = "Delete";
                    break;
                case 2010203:
                    Method = "Approve";
                    break;
                case 2010204:
                    Method = "UnApprove";
                    break;
                case 2010205:
                    Method = "Complete";
                    break;
                case 2010206:
                    Method = "UnComplete";
                    break;
                case 2010207:
                    Method = "Cancel";
                    break;
                case 2010208:
                    Method = "LineClose";
                    break;
                case 2010209:
                    Method = "LineUnClose";
                    break;
                default:
                    break;
            }
            return Method;
        }

        public void Insert(DALExecuteArgs args, out t_BigID ApplicationNo, t_nDesc BillCoding, t_Status ApplicationType, t_DTSmall BillDate, t_nDesc Description)
        {
            mApplicationHeader.Insert(args, out ApplicationNo, BillCoding, ApplicationType, BillDate, Description);
        }

        public void Update(DALExecuteArgs args, t_BigID ApplicationNo, t_nDesc BillCoding, t_DTSmall BillDate, t_nDesc Description)
        {
            mApplicationHeader.Update(args, ApplicationNo, BillCoding, BillDate, Description);
        }

        public void Delete(DALExecuteArgs args, t_BigID ApplicationNo)
        {
            DBHelper.ExecInTransDelegate fn = delegate(DALExecuteArgs o)
            {
                mApplicationDetail.DeleteByHeader(o, ApplicationNo);
                mApplicationHeader.Delete(o, ApplicationNo);
            };
            DBHelper.ExecInTrans(args, fn);
        }

        public void Approve(DALExecuteArgs args, t_BigID ApplicationNo)
        {
            mApplicationHeader.SetApproveStatus(args, ApplicationNo, new t_Status((byte)2));
        }

        public void UnApprove(DALExecuteArgs args, t_BigID ApplicationNo)
        {
            mApplicationHeader.SetApproveStatus(args, ApplicationNo, new t_Status((byte)0));
        }

        public void Complete(DALExecuteArgs args, t_BigID ApplicationNo)
        {
            mApplicationHeader.SetCompleted(args, ApplicationNo, new t_Bool((byte)1));
        }

        public void UnComplete(DALExecuteArgs args, t_BigID ApplicationNo)
        {
            mApplicationHeader.SetCompleted(args, ApplicationNo, new t_Bool((byte)0));
        }

        public void Cancel(DALExecuteArgs args, t_BigID ApplicationNo)
        {
            mApplicationHeader.Cancel(args, ApplicationNo);
        }

        /// <summary>The lines of ApplicationDetailIDStr (their IDs each followed by a comma, "11,12,") closed.</summary>
        public void LineClose(DALExecuteArgs args, t_BigID ApplicationNo, t_nDesc ApplicationDetailIDStr, t_nDesc LineClosedReason)
        {
            SetLinesClosed(args, ApplicationNo, ApplicationDetailIDStr, new t_Bool((byte)1), LineClosedReason);
        }

        public void LineUnClose(DALExecuteArgs args, t_BigID ApplicationNo, t_nDesc ApplicationDetailIDStr)
        {
            SetLinesClosed(args, ApplicationNo, ApplicationDetailIDStr, new t_Bool((byte)0), new t_nDesc());
        }

        private void SetLinesClosed(DALExecuteArgs args, t_BigID ApplicationNo, t_nDesc ApplicationDetailIDStr, t_Bool IsLineClosed, t_nDesc LineClosedReason)
        {
            ApplicationDetailIDStr.IsNullToEmpty();
            DBHelper.ExecInTransDelegate fn = delegate(DALExecuteArgs o)
            {
                foreach (string id in ApplicationDetailIDStr.Value.ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    mApplicationDetail.SetLineClosed(o, ApplicationNo, new t_BigID(Convert.ToInt64(id)), IsLineClosed, LineClosedReason);
            };
            DBHelper.ExecInTrans(args, fn);
        }
    }
}
