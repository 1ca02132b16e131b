/*
 * Runs a per-row calculation over a set of data rows, with at most five in flight at once, and
 * fires a completion callback once every row has been counted. The constructor pushes the rows
 * onto a stack, so they are taken in reverse of the collection's order. Run starts up to five
 * workers. Each worker pops one row and hands it to a background calculator whose callback,
 * ShowWaiting, pops the next row and counts the finished one. Once the shared exception list is
 * non-empty, later rows are popped and counted without being calculated.
 */
using System;
using System.Data;
using System.Collections;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBL;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLIM;
using ZENROVIO.IBLLSL;
using App.Bom;
namespace BatchProcessing
{
    class RowBatchProcessor
    {
        /// <summary>
        /// Upper bound on the calculators Run starts directly; every later row starts only when an
        /// earlier calculator calls back.
        /// </summary>
        readonly int _limitThreadNum;
        System.Collections.Generic.Stack<DataRow> _stackBillSrn;
        /// <summary>
        /// Rows finished or skipped so far; ShowWaiting compares it with the row collection's Count
        /// to decide when to fire the completion callback.
        /// </summary>
        int iThreadsCompleted = 0;
        readonly object _lockstackBillSrn;
        /// <summary>
        /// Not used here beyond being passed to every calculator, so they all lock on the same
        /// object.
        /// </summary>
        readonly object _lockControlD;
        readonly CompletionCallback _particularOper;
        readonly System.Collections.Generic.ICollection<DataRow> _dtBillSrn;
        readonly ZENROVIO.DALProfile.DALExecuteArgs _argsData;
        readonly t_BigID _bigId;
        readonly t_nUser _User;
        readonly System.Collections.Generic.List<string> _mGCus;
        readonly System.Collections.Generic.List<string> _mGPt;
        readonly System.Collections.Generic.List<string> _mGdepId;
        readonly System.Collections.Generic.List<int> _mGZxPro;
        readonly t_BigID _labId;
        readonly t_ID _jobId;
        readonly t_ID _eqpId;
        readonly t_ID _invId;
        readonly t_ID _staId;
        readonly t_ID _zxServerId;
        readonly t_ID _zxProId;
        readonly t_ID _zxProItemId;
        readonly t_ID _zxProAttachId;
        /// <summary>
        /// Shared by reference with the caller and every calculator; any entry in it makes the
        /// remaining rows be skipped.
        /// </summary>
        System.Collections.Generic.List<Exception> _exceptionList;
        public System.Collections.Generic.List<Exception> GetErrors()
        {
            return _exceptionList;
        }
        public RowBatchProcessor(System.Collections.Generic.ICollection<DataRow> dtBillSrn,
            ZENROVIO.DALProfile.DALExecuteArgs argsData,
            t_BigID bigId, t_nUser user,
            System.Collections.Generic.List<string> mGCus, System.Collections.Generic.List<string> mGPt,
            System.Collections.Generic.List<string> mGdepId, System.Collections.Generic.List<int> mGZxPro,
            t_BigID labId, t_ID jobId, t_ID eqpId,
            t_ID invId, t_ID staId, t_ID zxServerId,
            t_ID zxProId, t_ID zxProItemId, t_ID zxProAttachId,
            System.Collections.Generic.List<Exception> exceptionList,
            CompletionCallback particularOper)
        {
            _limitThreadNum = 5;
            _stackBillSrn = new System.Collections.Generic.Stack<DataRow>();
            _lockstackBillSrn = new object();
            _lockControlD = new object();
            _mGCus = mGCus;
            _dtBillSrn = dtBillSrn;
            _argsData = argsData;
            _bigId = bigId;
            _User = user;
            _mGPt = mGPt;
            _mGdepId = mGdepId;
            _mGZxPro = mGZxPro;
            _labId = labId;
            _jobId = jobId;
            _eqpId = eqpId;
            _invId = invId;
            _staId = staId;
            _zxServerId = zxServerId;
            _zxProId = zxProId;
            _zxProItemId = zxProItemId;
            _zxProAttachId = zxProAttachId;
            _exceptionList = exceptionList;
            foreach (var i in dtBillSrn)
            {
                _stackBillSrn.Push(i);
            }
            _particularOper = particularOper;
        }
        public void Run()
        {
            // With 3 rows, three workers start and the fourth pass breaks on the empty stack.
            for (int i = 0; i < _limitThreadNum; i++)
            {
                if (_stackBillSrn.Count == 0)
                {
                    break;
                }
                LimitThreadNumP();
            }
        }
        void LimitThreadNumP()
        {
            try
            {
                DataRow dr = null;
                lock (_lockstackBillSrn)
                {
                    // The check and the Pop share the lock, so two callbacks racing for the last
                    // row cannot both pop it.
                    if (_stackBillSrn.Count == 0)
                    {
                        return;
                    }
                    //取i行
                    dr = _stackBillSrn.Pop();
                }
                // Only new rows are gated here; calculators already running are not stopped by a
                // later error.
                if (this._exceptionList.Count == 0)
                {
                    try
                    {
                        // Passing ShowWaiting as the callback keeps the chain going, since each
                        // callback pops the next row.
                        new BomDoorStructCalculator(dr, _exceptionList,
                           _argsData, _bigId, _User, _mGCus, _mGPt, _mGdepId,
                           _mGZxPro, _labId, _jobId, _eqpId, _invId, _staId, _zxServerId, _zxProId, _zxProItemId, _zxProAttachId, _lockControlD,
                           new BomDoorStructCalculator.PathCallback(ShowWaiting)).RunInBackground();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // A skipped row recurses straight into the next one, so a single call can
                    // drain the rest of the stack without starting calculators.
                    if (_stackBillSrn.Count > 0)
                    {
                        this.LimitThreadNumP();
                    }
                    lock (_lockstackBillSrn)
                    {
                        iThreadsCompleted++;
                    }
                }
            }
            catch (Exception ex)
            {
                _exceptionList.Add(ex);
            }
        }
        void ShowWaiting(string stxtInfo)
        {
            // Reads Count outside the lock; LimitThreadNumP repeats the check under the lock
            // before popping.
            if (_stackBillSrn.Count > 0)
            {
                LimitThreadNumP();
            }
            lock (_lockstackBillSrn)
            {
                iThreadsCompleted++;
            }
            // Example: with 12 rows, earlier calls return here, and the call whose increment
            // reaches 12 falls through to the completion callback.
            if (iThreadsCompleted < _dtBillSrn.Count)
            {
                return;
            }
            if (_particularOper != null)
            {
                _particularOper();
            }
        }
        /// <summary>
        /// Called with no arguments once every row is counted; a null callback is simply skipped.
        /// </summary>
        public delegate void CompletionCallback();
    }
}
