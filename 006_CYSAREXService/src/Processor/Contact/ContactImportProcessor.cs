/*
 * Imports a list of contacts onto the active device, and turns contact files into such lists.
 * Callers build a ContactInfoWrapper list with ReadFromVCF, ReadFromCSV or ReadFromXML, pass it to
 * the constructor, set FuncProcess (and optionally ActionStop), then call Process with an
 * IProgressor. Process checks its inputs and the active device, then hands the device ID, the list
 * and the processor itself to FuncProcess. It reports start, success or failure, and completion
 * through the progressor. The callback can report progress with OnProgress and poll
 * OnProgressCancelled, which sees the Interrupted flag that Stop sets and Process clears at the
 * start of each run.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using log4net;
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Device;

#endregion

namespace CYSAREX.Service.Processor.Contact
{
    /// <summary>
    /// Each instance holds one contact list and one pair of callbacks. Progressor and Interrupted
    /// are per-run state kept in instance properties, so two Process calls running at once on the
    /// same instance would overwrite each other's progressor and cancel flag.
    /// </summary>
    public class ContactImportProcessor : IProcessor
    {
        #region Fields

        /// <summary>
        /// Used for log lines in Process and, in the constructor only, to fetch the contact manager
        /// and device service.
        /// </summary>
        private readonly ApplicationContext objApplicationContext;

        /// <summary>
        /// Fetched once at construction; Process only checks it for null and returns -3 when the
        /// context supplied none.
        /// </summary>
        private readonly IContactManager objContactManager;

        /// <summary>
        /// Fetched once at construction; Process asks it for the active device and that device's ID
        /// on every run, so a device change between construction and Process is picked up.
        /// </summary>
        private readonly IDeviceService objDeviceService;

        /// <summary>
        /// The import step itself, supplied by the caller. It receives the device ID, the contact
        /// list and this processor, so it can call OnProgress and OnProgressCancelled. A return of
        /// 0 means success; any other value becomes Process's error code.
        /// </summary>
        public Func<string, List<ContactInfoWrapper>, ContactImportProcessor, int> FuncProcess;

        /// <summary>
        /// Optional hook run by Stop after the Interrupted flag is set, with this processor as its
        /// argument, so the running callback can be told to abort rather than wait for its next
        /// cancel poll.
        /// </summary>
        public Action<object> ActionStop;

        #endregion

        #region Constructors

        /// <summary>
        /// The contact list is kept by reference, so changes the caller makes to it before Process
        /// runs are seen by the import. Progressor is left null until Process supplies one, so the
        /// OnProgress helpers do nothing before that.
        /// </summary>
        public ContactImportProcessor(ApplicationContext objApplicationContext,
            List<ContactInfoWrapper> contacts)
        {
            this.objApplicationContext = objApplicationContext;

            // Both services are read here once; if the context returns null for either,
            // construction still succeeds and Process fails later with -3 or -4.
            objContactManager = objApplicationContext.GetContactManager();

            objDeviceService = objApplicationContext.GetDeviceService();

            this.Contacts = contacts;

            // Fixed for the life of the instance; it is both what Type returns and the value
            // passed to every progressor notification.
            TypeOfProcessor = ProcessorType.DeviceContactImporter;

            Progressor = null;
            Interrupted = false;
        }

        /// <summary>
        /// Clears per-run state before each Process call. A Stop issued before Process starts is
        /// therefore forgotten, because Interrupted goes back to false here.
        /// </summary>
        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Private setter, written only by the constructor, so it cannot change after construction.
        /// </summary>
        private ProcessorType TypeOfProcessor { get; set; }

        /// <summary>
        /// Null when no run is in progress or when Process was given no progressor; every
        /// OnProgress helper checks it and returns quietly when it is null.
        /// </summary>
        private IProgressor Progressor { get; set; }

        /// <summary>
        /// Set by Stop and cleared by Initializer; OnProgressCancelled reports true from it without
        /// asking the progressor.
        /// </summary>
        private bool Interrupted { get; set; }

        /// <summary>
        /// Never replaced after construction; Process returns -1 when it is null and -2 when it is
        /// empty.
        /// </summary>
        private List<ContactInfoWrapper> Contacts { get; set; }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns the fixed kind set in the constructor.
        /// </summary>
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        /// <summary>
        /// Gives a relative cost of 1024 per contact, and 0 for a null or empty list. Example: 3
        /// contacts give 3 * 1024 = 3072.
        /// </summary>
        public ulong Weight()
        {
            ulong nRet = 0;
            if (Contacts != null && Contacts.Count > 0)
            {
                // The count is cast to ulong before multiplying, so the product is computed in 64
                // bits and cannot overflow as an int would past about two million contacts.
                nRet = (ulong) Contacts.Count*1024;
            }
            return nRet;
        }

        /// <summary>
        /// Reports started, then either succeeded or failed, and always completed, in that order.
        /// Error codes: -1 null list, -2 empty list, -3 no contact manager, -4 no device service,
        /// -5 no active device, -6 no device ID, -7 an exception during the import. Other non-zero
        /// values come from FuncProcess.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            // Stays 0 only if every check passes and FuncProcess returns 0; any other value leads
            // to the failure report at Cleanup.
            var nRet = 0;

            // Reset happens before the new progressor is stored, so Initializer's null assignment
            // does not discard the progressor for this run.
            Initializer();

            Progressor = progressor;

            objApplicationContext.WriteLog("ContactImportProcessor : Contact Import Started.");
            // Called before the try block, so an exception thrown by the progressor here leaves
            // Process without reaching Cleanup and without a completed notification.
            OnProgressStarted(TypeOfProcessor);

            try
            {
                // The checks run in a fixed order and each jumps to Cleanup with its own code,
                // skipping FuncProcess and the success notification. The first failed check
                // decides the code, so a null list with no device still reports -1.
                if (Contacts == null)
                {
                    nRet = -1; //Invalid Param
                    goto Cleanup;
                }

                if (Contacts.Count <= 0)
                {
                    nRet = -2; //Invalid Param
                    goto Cleanup;
                }
                if (objContactManager == null)
                {
                    nRet = -3; //Invalid Param
                    goto Cleanup;
                }
                if (objDeviceService == null)
                {
                    nRet = -4; //Invalid Param
                    goto Cleanup;
                }

                // The active device is read once; the same object is passed to GetDeviceID, so the
                // ID matches the device that was checked.
                var deviceContext = objDeviceService.ActiveDevice;
                if (deviceContext == null)
                {
                    nRet = -5; //Invalid Param
                    goto Cleanup;
                }

                // A null or empty ID stops the run with -6; FuncProcess is never called without a
                // non-empty device ID.
                var strDeviceID = objDeviceService.GetDeviceID(deviceContext);
                if (string.IsNullOrEmpty(strDeviceID))
                {
                    nRet = -6; //Invalid Param
                    goto Cleanup;
                }

                // The processor passes itself as the third argument so the callback can report
                // progress and check for cancellation. When FuncProcess is null, the conditional
                // invoke yields null, the cast to int throws, and the catch turns the run into -7.
                nRet = (int) FuncProcess?.Invoke(strDeviceID, Contacts, this);

                // Success is reported only on a 0 result; a non-zero result from FuncProcess skips
                // this and is reported as a failure at Cleanup with that same code.
                if (nRet == 0)
                {
                    OnProgressSucceed(TypeOfProcessor);
                }
            }
            catch (Exception ex)
            {
                // The exception goes to a log4net logger, while the failure line at Cleanup goes
                // through the application context log, so both logs record the failed run.
                LogManager.GetLogger("ContactImportProcessor")
                    .Error(string.Format("ContactImportProcessor Contact Import exception:{0}", ex));
                // Also reached when OnProgressSucceed itself throws; in that case the progressor
                // hears success and then failure, followed by completion.
                nRet = -7;
            }

            // Reached by the early-exit gotos, by falling out of the try, and after the catch.
            // Every path that gets past OnProgressStarted passes through here, so completion is
            // reported exactly once per run.
            Cleanup:
            //
            //Report Fail, if there is anything wrong.
            //
            if (nRet != 0)
            {
                //Error
                objApplicationContext.WriteLog("ContactImportProcessor : Contact Import Failed. Error Code : {0:D}",
                    nRet);
                // The error code is forwarded unchanged, so the progressor sees the same negative
                // check code or the value FuncProcess returned.
                OnProgressFailured(nRet, TypeOfProcessor);
            }
            // Sent on success and failure alike, after any failure report, so a progressor can
            // release per-run resources here.
            OnProgressCompleted(TypeOfProcessor);
            objApplicationContext.WriteLog("ContactImportProcessor : Contact Import Ended.");

            return nRet;
        }

        /// <summary>
        /// May be called from another thread while Process runs. It only sets a flag and runs the
        /// hook; the import stops only if FuncProcess polls OnProgressCancelled or reacts to
        /// ActionStop.
        /// </summary>
        public void Stop()
        {
            // The flag is set before ActionStop runs, so a hook that checks OnProgressCancelled
            // already sees true.
            Interrupted = true;

            ActionStop?.Invoke(this);
        }

        /// <summary>
        /// The obj argument is not forwarded; the progressor always receives TypeOfProcessor. The
        /// same holds for the completed, failed and succeeded helpers below.
        /// </summary>
        public void OnProgressStarted(object obj)
        {
            if (Progressor == null)
                return;

            Progressor.OnProgressStarted(TypeOfProcessor);
        }

        public void OnProgressCompleted(object obj)
        {
            if (Progressor == null)
                return;

            Progressor.OnProgressCompleted(TypeOfProcessor);
        }

        /// <summary>
        /// For use by FuncProcess during the import; the value and message are passed through
        /// unchanged, and nothing happens when no progressor was given.
        /// </summary>
        public void OnProgress(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor == null)
                return;

            Progressor.OnProgressUpdated(dblProgress, args);
        }

        /// <summary>
        /// Forwards the error code with this processor's type; does nothing when there is no
        /// progressor.
        /// </summary>
        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor == null)
                return;

            Progressor.OnProgressFailured(iError, TypeOfProcessor);
        }

        public void OnProgressSucceed(object obj)
        {
            if (Progressor == null)
                return;

            Progressor.OnProgressSucceed(TypeOfProcessor);
        }

        /// <summary>
        /// A local Stop wins without asking the progressor. Otherwise the progressor decides, and
        /// with no progressor and no Stop the answer is false.
        /// </summary>
        public bool OnProgressCancelled()
        {
            var bRet = Interrupted;

            if (bRet == false)
            {
                if (Progressor != null)
                {
                    bRet = Progressor.OnProgressCancelled();
                }
            }

            return bRet;
        }

        #endregion

        #region Static Functions for I/O of Contact.

        /// <summary>
        /// Parses a vCard file line by line into contacts, keeping only cards that IsValid accepts.
        /// Returns 0 after reading to the end of the file and -2 on any exception, including a
        /// missing file. The initial -1 is never returned, because each path overwrites it.
        /// </summary>
        public static int ReadFromVCF(string localPath, ref List<ContactInfoWrapper> items)
        {
            var nRet = -1;

            FileStream fs = null;
            StreamReader sr = null;

            try
            {
                // Opening with FileShare.ReadWrite lets the file be read while another process
                // still has it open for writing.
                fs = new FileStream(localPath, FileMode.Open,
                    FileAccess.Read, FileShare.ReadWrite);
                if (fs != null)
                {
                    sr = new StreamReader(fs);
                    {
                        // The caller's list is replaced only after the file opens, so a failed
                        // open leaves items as passed in. An exception later leaves items holding
                        // the cards added so far.
                        items = new List<ContactInfoWrapper>();

                        // item is the card being built, null outside BEGIN/END; curLine may hold a
                        // line carried over from a previous branch; bNextReadEnabled false means
                        // curLine is such a line and must be processed instead of reading a new
                        // one.
                        ContactInfoWrapper item = null;
                        string curLine = null;
                        var bNextReadEnabled = true;
                        do
                        {
                            // The PHOTO branch and the grouped-label branches read ahead; when
                            // they hand back an unconsumed line they clear this flag, and that
                            // line is processed on this pass.
                            if (bNextReadEnabled)
                            {
                                curLine = sr.ReadLine();
                            }
                            if (curLine == null)
                            {
                                break;
                            }
                            // Blank lines are skipped before the flag reset below; a carried-over
                            // line is never empty, so skipping here cannot leave the loop stuck on
                            // a replayed line.
                            if (string.IsNullOrEmpty(curLine))
                            {
                                continue;
                            }

                            // The carried-over line is now being handled, so the next pass reads
                            // from the file again unless a branch below clears the flag.
                            bNextReadEnabled = true; //default;
                            // BEGIN and END are matched case-sensitively. A new BEGIN while a card
                            // is open discards that partial card, and lines outside any card are
                            // ignored by the item null check.
                            if (curLine.StartsWith("BEGIN:VCARD"))
                            {
                                item = new ContactInfoWrapper();
                            }
                            else if (curLine.StartsWith("END:VCARD"))
                            {
                                // An END without a matching BEGIN does nothing; a card is kept
                                // only when it reaches END, so a file cut off mid-card loses that
                                // card.
                                if (item != null)
                                {
                                    if (IsValid(item))
                                    {
                                        items.Add(item);
                                    }
                                    item = null;
                                }
                            }
                            else if (item != null)
                            {
                                // Property names are matched on the upper-cased line, while values
                                // are cut from the original line so their case is kept. The ':'
                                // and ';' forms let lines with parameters match.
                                if (curLine.ToUpper().StartsWith("N:") || curLine.ToUpper().StartsWith("N;"))
                                {
                                    var nCount = curLine.IndexOf(':');
                                    // Requires at least one character after the first colon: "N:"
                                    // has the colon at index 1 and 1 <= 0 fails, so an empty value
                                    // changes nothing. This test recurs in every branch below.
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        // Components are taken by position. Example:
                                        // "N:Doe;John;Q;Dr.;Jr." sets LastName Doe, FirstName
                                        // John, MiddleName Q, Prefix Dr., Suffix Jr. Empty
                                        // components leave the field as it was, and a later N line
                                        // overwrites earlier values.
                                        var strs = curLine.Substring(nCount + 1).Split(';');
                                        if (strs != null && strs.Length > 0)
                                        {
                                            if (!string.IsNullOrEmpty(strs[0]))
                                            {
                                                item.LastName = strs[0];
                                            }
                                            if (strs.Length > 1)
                                            {
                                                if (!string.IsNullOrEmpty(strs[1]))
                                                {
                                                    item.FirstName = strs[1];
                                                }
                                            }
                                            if (strs.Length > 2)
                                            {
                                                if (!string.IsNullOrEmpty(strs[2]))
                                                {
                                                    item.MiddleName = strs[2];
                                                }
                                            }
                                            if (strs.Length > 3)
                                            {
                                                if (!string.IsNullOrEmpty(strs[3]))
                                                {
                                                    item.Prefix = strs[3];
                                                }
                                            }
                                            if (strs.Length > 4)
                                            {
                                                if (!string.IsNullOrEmpty(strs[4]))
                                                {
                                                    item.Suffix = strs[4];
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("NICKNAME:") || curLine.ToUpper().StartsWith("NICKNAME;"))
                                {
                                    // The whole text after the first colon becomes the nickname,
                                    // including any ';' or escape sequences, and a second NICKNAME
                                    // line replaces the first.
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        item.NickName = curLine.Substring(nCount + 1);
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("BDAY:") || curLine.ToUpper().StartsWith("BDAY;"))
                                {
                                    // The value is parsed with DateTime.TryParse under the current
                                    // culture; a value that does not parse leaves Birthday unset
                                    // and the line is dropped.
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        curLine = curLine.Substring(nCount + 1);
                                        var dt = new DateTime();
                                        if (DateTime.TryParse(curLine, out dt))
                                        {
                                            item.Birthday = dt.GetStr();
                                        }
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("ORG:") || curLine.ToUpper().StartsWith("ORG;"))
                                {
                                    // Only the first two components are used. Example:
                                    // "ORG:Org;Team" sets Company to Org and Department to Team;
                                    // any further components are ignored.
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        var strs = curLine.Substring(nCount + 1).Split(';');
                                        if (strs != null && strs.Length > 0)
                                        {
                                            if (!string.IsNullOrEmpty(strs[0]))
                                            {
                                                item.Company = strs[0];
                                            }
                                            if (strs.Length > 1)
                                            {
                                                if (!string.IsNullOrEmpty(strs[1]))
                                                {
                                                    item.Department = strs[1];
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("TITLE:") || curLine.ToUpper().StartsWith("TITLE;"))
                                {
                                    // Stored as Job, taking everything after the first colon
                                    // unchanged.
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        item.Job = curLine.Substring(nCount + 1);
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("NOTE:") || curLine.ToUpper().StartsWith("NOTE;"))
                                {
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        // Three passes unescape the note, and their order matters.
                                        // A file value of backslash, backslash, n first becomes
                                        // backslash plus newline, the second pass turns that into
                                        // two backslashes and n, and the third collapses the
                                        // doubled backslash, leaving a literal backslash-n.
                                        item.Note = curLine.Substring(nCount + 1);
                                        item.Note = item.Note.Replace("\\n", "\n");
                                        item.Note = item.Note.Replace("\\\n", "\\\\n");
                                        item.Note = item.Note.Replace("\\\\", "\\");
                                    }
                                }
                                else if (curLine.StartsWith("PHOTO:") || curLine.StartsWith("PHOTO;"))
                                {
                                    // Folded continuation lines start with a space or tab and are
                                    // joined to the value.
                                    var nextLine = sr.ReadLine();
                                    // Unlike the other branches, PHOTO is matched
                                    // case-sensitively. Folded lines are trimmed before joining,
                                    // so the leading space and any trailing whitespace are removed
                                    // from each piece.
                                    while (nextLine != null && (nextLine.StartsWith(" ") || nextLine.StartsWith("\t")))
                                    {
                                        curLine += nextLine.Trim();
                                        nextLine = sr.ReadLine();
                                    }
                                    // The colon is searched in the joined text, so parameters such
                                    // as encoding or type stay before it and only the data after
                                    // the first colon is decoded.
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        try
                                        {
                                            // Data that is not valid Base64 is ignored and
                                            // Headshot keeps its previous value; the card itself
                                            // is still kept.
                                            item.Headshot = Convert.FromBase64String(curLine.Substring(nCount + 1));
                                        }
                                        catch
                                        {
                                            //Do nothing.
                                        }
                                    }
                                    // The first line after the photo is replayed on the next pass.
                                    if (!string.IsNullOrEmpty(nextLine))
                                    {
                                        // When the file ends right after the photo, nextLine is
                                        // null and the next pass reads null again and exits, so
                                        // nothing is lost by not replaying it.
                                        curLine = nextLine;
                                        bNextReadEnabled = false;
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("TEL:") || curLine.ToUpper().StartsWith("TEL;"))
                                {
                                    // Example: "TEL;TYPE=CELL:555" has its colon at 13 and Number
                                    // "555". The first ';' at 3 starts the parameter, the next ';'
                                    // is not found before the colon so the end is 13, the
                                    // parameter is "TYPE=CELL", and Type becomes "CELL".
                                    var phone = new PhoneNumberInfoWrapper();
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        phone.Number = curLine.Substring(nCount + 1);
                                        // The search is bounded to the text before the colon, so
                                        // semicolons inside the value are never taken as parameter
                                        // separators.
                                        var nCount2 = curLine.IndexOf(';', 0, nCount);
                                        // Only the first parameter is examined; in
                                        // "TEL;VOICE;TYPE=CELL:1" it is "VOICE", which lacks
                                        // "TYPE=", so Type stays unset. A ';' right before the
                                        // colon is also rejected by nCount - 1.
                                        if (nCount2 > 0 && nCount2 < nCount - 1)
                                        {
                                            var nCount3 = curLine.IndexOf(';', nCount2 + 1, nCount - nCount2 - 1);
                                            if (nCount3 < 0)
                                            {
                                                nCount3 = nCount;
                                            }
                                            // curLine is reused for the parameter text; this is
                                            // safe because the line is not needed again and the
                                            // next pass reads a fresh one.
                                            curLine = curLine.Substring(nCount2 + 1, nCount3 - nCount2 - 1);
                                            if (curLine.ToUpper().StartsWith("TYPE=") && curLine.Length > 5)
                                            {
                                                phone.Type = curLine.Substring(5, curLine.Length - 5);
                                            }
                                        }
                                        // The list is created lazily, so a card without phone
                                        // lines keeps PhoneNumbers null; IsValid handles both null
                                        // and empty lists.
                                        if (item.PhoneNumbers == null)
                                        {
                                            item.PhoneNumbers = new List<PhoneNumberInfoWrapper>();
                                        }
                                        item.PhoneNumbers.Add(phone);
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("EMAIL:") || curLine.ToUpper().StartsWith("EMAIL;"))
                                {
                                    // Same parsing as TEL: the value after the first colon is the
                                    // address and TYPE= in the first parameter becomes Type.
                                    var email = new EmailInfoWrapper();
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        email.Email = curLine.Substring(nCount + 1);
                                        var nCount2 = curLine.IndexOf(';', 0, nCount);
                                        if (nCount2 > 0 && nCount2 < nCount - 1)
                                        {
                                            var nCount3 = curLine.IndexOf(';', nCount2 + 1, nCount - nCount2 - 1);
                                            if (nCount3 < 0)
                                            {
                                                nCount3 = nCount;
                                            }
                                            curLine = curLine.Substring(nCount2 + 1, nCount3 - nCount2 - 1);
                                            if (curLine.ToUpper().StartsWith("TYPE=") && curLine.Length > 5)
                                            {
                                                email.Type = curLine.Substring(5, curLine.Length - 5);
                                            }
                                        }
                                        if (item.Emails == null)
                                        {
                                            item.Emails = new List<EmailInfoWrapper>();
                                        }
                                        item.Emails.Add(email);
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("URL:") || curLine.ToUpper().StartsWith("URL;"))
                                {
                                    var url = new UrlInfoWrapper();
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        url.Url = curLine.Substring(nCount + 1);
                                        var nCount2 = curLine.IndexOf(';', 0, nCount);
                                        if (nCount2 > 0 && nCount2 < nCount - 1)
                                        {
                                            var nCount3 = curLine.IndexOf(';', nCount2 + 1, nCount - nCount2 - 1);
                                            if (nCount3 < 0)
                                            {
                                                nCount3 = nCount;
                                            }
                                            curLine = curLine.Substring(nCount2 + 1, nCount3 - nCount2 - 1);
                                            if (curLine.ToUpper().StartsWith("TYPE=") && curLine.Length > 5)
                                            {
                                                url.Type = curLine.Substring(5, curLine.Length - 5);
                                            }
                                        }
                                        if (item.Urls == null)
                                        {
                                            item.Urls = new List<UrlInfoWrapper>();
                                        }
                                        item.Urls.Add(url);
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("IMPP:") || curLine.ToUpper().StartsWith("IMPP;"))
                                {
                                    // The user is the text after a second colon when one exists
                                    // with something after it. Example:
                                    // "IMPP;X-SERVICE-TYPE=Skype;type=HOME:skype:bob" gives User
                                    // "bob", Service "Skype" and Type "HOME".
                                    var im = new IMInfoWrapper();
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        // When there is no second colon, or it is the last
                                        // character, the user is everything after the first colon.
                                        var nCount3 = curLine.IndexOf(':', nCount + 1);
                                        if (nCount3 < 0 || nCount3 > curLine.Length - 2)
                                        {
                                            nCount3 = nCount;
                                        }
                                        im.User = curLine.Substring(nCount3 + 1);
                                        // Every ';' parameter before the first colon is scanned,
                                        // not just the first, and upper-casing makes the TYPE= and
                                        // X-SERVICE-TYPE= tests case-insensitive.
                                        var strs = curLine.Substring(0, nCount).Split(';');
                                        if (strs != null && strs.Length > 0)
                                        {
                                            var nNum = 0;
                                            foreach (var strParam in strs)
                                            {
                                                if (string.IsNullOrEmpty(strParam))
                                                {
                                                    continue;
                                                }
                                                if (strParam.ToUpper().StartsWith("TYPE="))
                                                {
                                                    if (strParam.Length > 5)
                                                    {
                                                        im.Type = strParam.Substring(5, strParam.Length - 5);
                                                    }
                                                    // nNum counts matched parameters; the scan stops
                                                    // after the second match, so with two TYPE=
                                                    // parameters and a later service parameter the
                                                    // service is not read.
                                                    if (++nNum > 1)
                                                    {
                                                        break;
                                                    }
                                                    continue;
                                                }
                                                if (strParam.ToUpper().StartsWith("X-SERVICE-TYPE="))
                                                {
                                                    if (strParam.Length > 15)
                                                    {
                                                        im.Service = strParam.Substring(15, strParam.Length - 15);
                                                    }
                                                    if (++nNum > 1)
                                                    {
                                                        break;
                                                    }
                                                    continue;
                                                }
                                            }
                                            if (item.IMs == null)
                                            {
                                                item.IMs = new List<IMInfoWrapper>();
                                            }
                                            item.IMs.Add(im);
                                        }
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("X-ABDATE:") ||
                                         curLine.ToUpper().StartsWith("X-ABDATE;"))
                                {
                                    // The value must parse as a date; otherwise the whole line is
                                    // dropped and no entry is added, even if a type is present.
                                    var date = new DateInfoWrapper();
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        date.Date = curLine.Substring(nCount + 1);
                                        var dt = new DateTime();
                                        // The parsed date replaces the raw text through GetStr, so
                                        // stored dates come out in the same form as Birthday.
                                        if (DateTime.TryParse(date.Date, out dt))
                                        {
                                            date.Date = dt.GetStr();
                                            var nCount2 = curLine.IndexOf(';', 0, nCount);
                                            if (nCount2 > 0 && nCount2 < nCount - 1)
                                            {
                                                var nCount3 = curLine.IndexOf(';', nCount2 + 1, nCount - nCount2 - 1);
                                                if (nCount3 < 0)
                                                {
                                                    nCount3 = nCount;
                                                }
                                                curLine = curLine.Substring(nCount2 + 1, nCount3 - nCount2 - 1);
                                                if (curLine.ToUpper().StartsWith("TYPE=") && curLine.Length > 5)
                                                {
                                                    date.Type = curLine.Substring(5, curLine.Length - 5);
                                                }
                                            }
                                            if (item.Dates == null)
                                            {
                                                item.Dates = new List<DateInfoWrapper>();
                                            }
                                            item.Dates.Add(date);
                                        }
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("X-ABRELATEDNAMES:") ||
                                         curLine.ToUpper().StartsWith("X-ABRELATEDNAMES;"))
                                {
                                    // Same parsing as TEL: the full text after the first colon is
                                    // the related name and the first parameter may give its type.
                                    var related = new RelatedInfoWrapper();
                                    var nCount = curLine.IndexOf(':');
                                    if (nCount >= 0 && nCount <= curLine.Length - 2)
                                    {
                                        related.Related = curLine.Substring(nCount + 1);
                                        var nCount2 = curLine.IndexOf(';', 0, nCount);
                                        if (nCount2 > 0 && nCount2 < nCount - 1)
                                        {
                                            var nCount3 = curLine.IndexOf(';', nCount2 + 1, nCount - nCount2 - 1);
                                            if (nCount3 < 0)
                                            {
                                                nCount3 = nCount;
                                            }
                                            curLine = curLine.Substring(nCount2 + 1, nCount3 - nCount2 - 1);
                                            if (curLine.ToUpper().StartsWith("TYPE=") && curLine.Length > 5)
                                            {
                                                related.Type = curLine.Substring(5, curLine.Length - 5);
                                            }
                                        }
                                        if (item.Relateds == null)
                                        {
                                            item.Relateds = new List<RelatedInfoWrapper>();
                                        }
                                        item.Relateds.Add(related);
                                    }
                                }
                                else if (curLine.ToUpper().StartsWith("ITEM"))
                                {
                                    // Grouped lines carry a numbered prefix such as "item1.", and
                                    // their label sits on the following line. The patterns run on
                                    // the upper-cased line, so prefix and property name match in
                                    // any case.
                                    if (Regex.IsMatch(curLine.ToUpper(), "ITEM[0-9]+[\\.]TEL[;:]"))
                                    {
                                        var phone = new PhoneNumberInfoWrapper();
                                        phone.Type = "OTHER";
                                        // The type defaults to "OTHER" because grouped lines take
                                        // their meaning from the label line instead of a TYPE
                                        // parameter.
                                        var nCount = curLine.IndexOf(':');
                                        if (nCount >= 0 && nCount <= curLine.Length - 2)
                                        {
                                            phone.Number = curLine.Substring(nCount + 1);
                                            var nCount2 = curLine.IndexOf(';', 0, nCount);
                                            if (nCount2 > 0 && nCount2 < nCount - 1)
                                            {
                                                // When parameters follow the property name, the
                                                // header is cut at the first ';'. A ';' directly
                                                // before the colon is not used, so the header ends
                                                // in ';', fails the TEL test, and the entry is
                                                // dropped.
                                                nCount = nCount2;
                                            }
                                            var header = curLine.Substring(0, nCount);
                                            // Each grouped branch requires the header to be longer
                                            // than its property name plus four characters;
                                            // "item1.TEL" has 9 characters, so it passes the
                                            // more-than-7 test here.
                                            if (header.Length > 7)
                                            {
                                                if (header.ToUpper().EndsWith("TEL"))
                                                {
                                                    // Example: header "item1.TEL" becomes
                                                    // "item1.X-ABLABEL", which is the prefix the
                                                    // following label line must start with.
                                                    header = header.Substring(0, header.Length - 3) + "X-ABLABEL";

                                                    // The next line is read unconditionally; if it is
                                                    // not the label, ReadLabelFromVCF clears
                                                    // bNextReadEnabled so the loop processes it on the
                                                    // next pass instead of losing it.
                                                    curLine = sr.ReadLine();

                                                    // Example: "item1.X-ABLabel:_$!<Mobile>!$_" matches
                                                    // the header case-insensitively and yields Label
                                                    // "Mobile". The phone is added whether or not a
                                                    // label was found.
                                                    phone.Label = ReadLabelFromVCF(curLine, header,
                                                        ref bNextReadEnabled);

                                                    if (item.PhoneNumbers == null)
                                                    {
                                                        item.PhoneNumbers = new List<PhoneNumberInfoWrapper>();
                                                    }
                                                    item.PhoneNumbers.Add(phone);
                                                }
                                            }
                                        }
                                    }
                                    else if (Regex.IsMatch(curLine.ToUpper(), "ITEM[0-9]+[\\.]EMAIL[;:]"))
                                    {
                                        // Same flow as the grouped TEL branch; "item1.EMAIL" has
                                        // 11 characters, passing the more-than-9 test, and the
                                        // suffix replaced by the label name is five characters
                                        // long.
                                        var email = new EmailInfoWrapper();
                                        email.Type = "OTHER";
                                        var nCount = curLine.IndexOf(':');
                                        if (nCount >= 0 && nCount <= curLine.Length - 2)
                                        {
                                            email.Email = curLine.Substring(nCount + 1);
                                            var nCount2 = curLine.IndexOf(';', 0, nCount);
                                            if (nCount2 > 0 && nCount2 < nCount - 1)
                                            {
                                                nCount = nCount2;
                                            }
                                            var header = curLine.Substring(0, nCount);
                                            if (header.Length > 9)
                                            {
                                                if (header.ToUpper().EndsWith("EMAIL"))
                                                {
                                                    header = header.Substring(0, header.Length - 5) + "X-ABLABEL";

                                                    curLine = sr.ReadLine();

                                                    email.Label = ReadLabelFromVCF(curLine, header,
                                                        ref bNextReadEnabled);

                                                    if (item.Emails == null)
                                                    {
                                                        item.Emails = new List<EmailInfoWrapper>();
                                                    }
                                                    item.Emails.Add(email);
                                                }
                                            }
                                        }
                                    }
                                    else if (Regex.IsMatch(curLine.ToUpper(), "ITEM[0-9]+[\\.]ADR[;:]"))
                                    {
                                        // Grouped addresses read their label line only through the
                                        // general loop, where it starts with ITEM, matches no
                                        // pattern and is ignored, so addresses get no Label.
                                        var nCount = curLine.IndexOf(':');
                                        if (nCount >= 0 && nCount <= curLine.Length - 2)
                                        {
                                            var strs = curLine.Substring(nCount + 1).Split(';');
                                            if (strs != null && strs.Length > 0)
                                            {
                                                var addr = new AddressInfoWrapper();
                                                addr.Type = "OTHER";

                                                // The first two components are skipped; indices 2 to
                                                // 6 fill street, city, state, postal code and
                                                // country, and empty components leave the field
                                                // unset.
                                                if (strs.Length > 2)
                                                {
                                                    if (!string.IsNullOrEmpty(strs[2]))
                                                    {
                                                        addr.Street = strs[2];
                                                    }
                                                }
                                                if (strs.Length > 3)
                                                {
                                                    if (!string.IsNullOrEmpty(strs[3]))
                                                    {
                                                        addr.City = strs[3];
                                                    }
                                                }
                                                if (strs.Length > 4)
                                                {
                                                    if (!string.IsNullOrEmpty(strs[4]))
                                                    {
                                                        addr.State = strs[4];
                                                    }
                                                }
                                                if (strs.Length > 5)
                                                {
                                                    if (!string.IsNullOrEmpty(strs[5]))
                                                    {
                                                        addr.PostalCode = strs[5];
                                                    }
                                                }
                                                if (strs.Length > 6)
                                                {
                                                    if (!string.IsNullOrEmpty(strs[6]))
                                                    {
                                                        addr.Country = strs[6];
                                                    }
                                                }
                                                {
                                                    // A TYPE= value in the first parameter replaces the
                                                    // "OTHER" default, using the same bounded search as
                                                    // the ungrouped branches.
                                                    var nCount2 = curLine.IndexOf(';', 0, nCount);
                                                    if (nCount2 > 0 && nCount2 < nCount - 1)
                                                    {
                                                        var nCount3 = curLine.IndexOf(';', nCount2 + 1,
                                                            nCount - nCount2 - 1);
                                                        if (nCount3 < 0)
                                                        {
                                                            nCount3 = nCount;
                                                        }
                                                        curLine = curLine.Substring(nCount2 + 1, nCount3 - nCount2 - 1);
                                                        if (curLine.ToUpper().StartsWith("TYPE=") && curLine.Length > 5)
                                                        {
                                                            addr.Type = curLine.Substring(5, curLine.Length - 5);
                                                        }
                                                    }
                                                    if (item.Addresses == null)
                                                    {
                                                        item.Addresses = new List<AddressInfoWrapper>();
                                                    }
                                                    item.Addresses.Add(addr);
                                                }
                                            }
                                        }
                                    }
                                    else if (Regex.IsMatch(curLine.ToUpper(), "ITEM[0-9]+[\\.]URL[;:]"))
                                    {
                                        // Same flow as the grouped TEL branch; the header must end
                                        // in URL after cutting at the first parameter.
                                        var url = new UrlInfoWrapper();
                                        url.Type = "OTHER";
                                        var nCount = curLine.IndexOf(':');
                                        if (nCount >= 0 && nCount <= curLine.Length - 2)
                                        {
                                            url.Url = curLine.Substring(nCount + 1);
                                            var nCount2 = curLine.IndexOf(';', 0, nCount);
                                            if (nCount2 > 0 && nCount2 < nCount - 1)
                                            {
                                                nCount = nCount2;
                                            }
                                            var header = curLine.Substring(0, nCount);
                                            if (header.Length > 7)
                                            {
                                                if (header.ToUpper().EndsWith("URL"))
                                                {
                                                    header = header.Substring(0, header.Length - 3) + "X-ABLABEL";

                                                    curLine = sr.ReadLine();

                                                    url.Label = ReadLabelFromVCF(curLine, header, ref bNextReadEnabled);

                                                    if (item.Urls == null)
                                                    {
                                                        item.Urls = new List<UrlInfoWrapper>();
                                                    }
                                                    item.Urls.Add(url);
                                                }
                                            }
                                        }
                                    }
                                    else if (Regex.IsMatch(curLine.ToUpper(), "ITEM[0-9]+[\\.]IMPP[;:]"))
                                    {
                                        // As in the ungrouped IMPP branch, the user is the text
                                        // after a second colon when present; the type stays
                                        // "OTHER" because TYPE= parameters are not read here.
                                        var im = new IMInfoWrapper();
                                        im.Type = "OTHER";
                                        var nCount = curLine.IndexOf(':');
                                        if (nCount >= 0 && nCount <= curLine.Length - 2)
                                        {
                                            var nCount3 = curLine.IndexOf(':', nCount + 1);
                                            if (nCount3 < 0 || nCount3 > curLine.Length - 2)
                                            {
                                                nCount3 = nCount;
                                            }
                                            im.User = curLine.Substring(nCount3 + 1);
                                            var strs = curLine.Substring(0, nCount).Split(';');
                                            if (strs != null && strs.Length > 0)
                                            {
                                                // Only the first X-SERVICE-TYPE= parameter is used;
                                                // the scan stops at it whether or not it has a
                                                // value.
                                                foreach (var strParam in strs)
                                                {
                                                    if (!string.IsNullOrEmpty(strParam))
                                                    {
                                                        if (strParam.ToUpper().StartsWith("X-SERVICE-TYPE="))
                                                        {
                                                            if (strParam.Length > 15)
                                                            {
                                                                im.Service = strParam.Substring(15, strParam.Length - 15);
                                                            }
                                                            break;
                                                        }
                                                    }
                                                }
                                                {
                                                    // The header is cut at the first ';' so it ends in
                                                    // IMPP; the label suffix replaced is four characters
                                                    // long.
                                                    var nCount2 = curLine.IndexOf(';', 0, nCount);
                                                    if (nCount2 > 0 && nCount2 < nCount - 1)
                                                    {
                                                        nCount = nCount2;
                                                    }
                                                    var header = curLine.Substring(0, nCount);
                                                    if (header.Length > 8)
                                                    {
                                                        if (header.ToUpper().EndsWith("IMPP"))
                                                        {
                                                            header = header.Substring(0, header.Length - 4) +
                                                                     "X-ABLABEL";

                                                            curLine = sr.ReadLine();

                                                            im.Label = ReadLabelFromVCF(curLine, header,
                                                                ref bNextReadEnabled);

                                                            if (item.IMs == null)
                                                            {
                                                                item.IMs = new List<IMInfoWrapper>();
                                                            }
                                                            item.IMs.Add(im);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (Regex.IsMatch(curLine.ToUpper(), "ITEM[0-9]+[\\.]X-ABDATE[;:]"))
                                    {
                                        // The date must parse before anything else happens; if it
                                        // does not, the label line is left unread and handled by
                                        // the general loop, where it matches nothing.
                                        var date = new DateInfoWrapper();
                                        date.Type = "OTHER";
                                        var nCount = curLine.IndexOf(':');
                                        if (nCount >= 0 && nCount <= curLine.Length - 2)
                                        {
                                            date.Date = curLine.Substring(nCount + 1);
                                            var dt = new DateTime();
                                            if (DateTime.TryParse(date.Date, out dt))
                                            {
                                                date.Date = dt.GetStr();
                                                var nCount2 = curLine.IndexOf(';', 0, nCount);
                                                if (nCount2 > 0 && nCount2 < nCount - 1)
                                                {
                                                    nCount = nCount2;
                                                }
                                                var header = curLine.Substring(0, nCount);
                                                // "item1.X-ABDATE" has 14 characters, passing the
                                                // more-than-12 test, and the last eight characters
                                                // are swapped for the label name.
                                                if (header.Length > 12)
                                                {
                                                    if (header.ToUpper().EndsWith("X-ABDATE"))
                                                    {
                                                        header = header.Substring(0, header.Length - 8) + "X-ABLABEL";

                                                        curLine = sr.ReadLine();

                                                        date.Label = ReadLabelFromVCF(curLine, header,
                                                            ref bNextReadEnabled);

                                                        if (item.Dates == null)
                                                        {
                                                            item.Dates = new List<DateInfoWrapper>();
                                                        }
                                                        item.Dates.Add(date);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (Regex.IsMatch(curLine.ToUpper(), "ITEM[0-9]+[\\.]X-ABRELATEDNAMES[;:]"))
                                    {
                                        // Same flow as the other grouped branches; the
                                        // sixteen-character suffix is swapped for the label name,
                                        // and "item1.X-ABRELATEDNAMES" (22 characters) passes the
                                        // more-than-20 test.
                                        var related = new RelatedInfoWrapper();
                                        related.Type = "OTHER";
                                        var nCount = curLine.IndexOf(':');
                                        if (nCount >= 0 && nCount <= curLine.Length - 2)
                                        {
                                            related.Related = curLine.Substring(nCount + 1);
                                            var nCount2 = curLine.IndexOf(';', 0, nCount);
                                            if (nCount2 > 0 && nCount2 < nCount - 1)
                                            {
                                                nCount = nCount2;
                                            }
                                            var header = curLine.Substring(0, nCount);
                                            if (header.Length > 20)
                                            {
                                                if (header.ToUpper().EndsWith("X-ABRELATEDNAMES"))
                                                {
                                                    header = header.Substring(0, header.Length - 16) + "X-ABLABEL";

                                                    curLine = sr.ReadLine();

                                                    related.Label = ReadLabelFromVCF(curLine, header,
                                                        ref bNextReadEnabled);

                                                    if (item.Relateds == null)
                                                    {
                                                        item.Relateds = new List<RelatedInfoWrapper>();
                                                    }
                                                    item.Relateds.Add(related);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } while (true);
                    }
                }
                // Reached only after the loop hits end of file; cards still open at that point are
                // not added.
                nRet = 0;
            }
            catch
            {
                // Any failure, from opening the file to parsing, collapses into -2, so callers
                // cannot tell a missing file from a read error.
                nRet = -2;
            }

            // The reader is disposed before the stream it wraps; both null checks cover a failed
            // open, where neither was created.
            if (sr != null)
            {
                sr.Dispose();
            }

            if (fs != null)
            {
                fs.Dispose();
            }

            return nRet;
        }

        /// <summary>
        /// Reads a comma-separated file whose first line names the columns, maps named columns onto
        /// contact fields, and keeps rows that IsValid accepts. Returns 0 when the read finishes,
        /// even if the first line was empty, and -2 on any exception.
        /// </summary>
        public static int ReadFromCSV(string localPath, ref List<ContactInfoWrapper> items)
        {
            var nRet = -1;

            FileStream fs = null;
            StreamReader sr = null;

            try
            {
                fs = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                if (fs != null)
                {
                    sr = new StreamReader(fs);
                    {
                        // An empty or missing first line skips all parsing; items is then left as
                        // passed in while the method still returns 0.
                        var curLine = sr.ReadLine();
                        if (!string.IsNullOrEmpty(curLine))
                        {
                            //
                            // The header
                            //
                            var maxs = new List<int>() {0, 0, 0, 0, 0, 0, 0};
                            // Maps each column name to its column index; paired with maxs, which
                            // holds the highest slot number seen for phones, emails, addresses,
                            // websites, events, IMs and relations, in that order.
                            var keys = new Dictionary<string, int>();
                            // Must run before any row is read, because every field lookup below
                            // goes through keys and every repeated group loops up to its maxs
                            // entry.
                            ReadHeaderFromCSV(curLine, ref maxs, ref keys);
                            //
                            // The data
                            //
                            items = new List<ContactInfoWrapper>();
                            // Ends only when ReadRowFromCSV reports end of file; rows it returns
                            // as null or empty are skipped without stopping the loop.
                            while (true)
                            {
                                var bFinished = false;
                                var row = ReadRowFromCSV(sr, ref bFinished);
                                if (bFinished)
                                {
                                    break;
                                }

                                // Cells are matched to columns by position, and each lookup checks
                                // row.Count first, so a short row simply leaves the later fields
                                // unset.
                                if (row != null && row.Count > 0)
                                {
                                    // Each field below is filled only when its column name exists
                                    // in the header, so a file naming only some columns still
                                    // imports those fields.
                                    var item = new ContactInfoWrapper();

                                    var strKey = "";

                                    strKey = "Given Name";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.FirstName = row[nCount];
                                        }
                                    }
                                    strKey = "Given Name Yomi";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.FirstNameYomi = row[nCount];
                                        }
                                    }
                                    strKey = "Additional Name";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.MiddleName = row[nCount];
                                        }
                                    }
                                    strKey = "Additional Name Yomi";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.MiddleNameYomi = row[nCount];
                                        }
                                    }
                                    strKey = "Family Name";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.LastName = row[nCount];
                                        }
                                    }
                                    strKey = "Family Name Yomi";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.LastNameYomi = row[nCount];
                                        }
                                    }
                                    strKey = "Nickname";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.NickName = row[nCount];
                                        }
                                    }
                                    strKey = "Name Prefix";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.Prefix = row[nCount];
                                        }
                                    }
                                    strKey = "Name Suffix";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.Suffix = row[nCount];
                                        }
                                    }
                                    strKey = "Notes";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.Note = row[nCount];
                                        }
                                    }
                                    strKey = "Organization 1 - Name";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.Company = row[nCount];
                                        }
                                    }
                                    strKey = "Organization 1 - Department";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.Department = row[nCount];
                                        }
                                    }
                                    strKey = "Organization 1 - Title";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            item.Job = row[nCount];
                                        }
                                    }
                                    // The birthday must parse as a date under the current culture;
                                    // otherwise it is dropped rather than stored as raw text.
                                    strKey = "Birthday";
                                    if (keys.ContainsKey(strKey))
                                    {
                                        var nCount = keys[strKey];
                                        if (row.Count > nCount)
                                        {
                                            var str = row[nCount];
                                            var dt = new DateTime();
                                            if (DateTime.TryParse(str, out dt))
                                            {
                                                item.Birthday = dt.GetStr();
                                            }
                                        }
                                    }
                                    // Slots are numbered from 1 in the column names, so slot i of
                                    // the loop uses "Phone i+1". Example: with maxs[0] = 2 the
                                    // loop reads "Phone 1 - ..." and "Phone 2 - ...".
                                    if (maxs[0] > 0)
                                    {
                                        item.PhoneNumbers = new List<PhoneNumberInfoWrapper>();
                                        for (var i = 0; i < maxs[0]; ++i)
                                        {
                                            var phone = new PhoneNumberInfoWrapper();
                                            strKey = string.Format("Phone {0:D} - Type", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    phone.Type = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Phone {0:D} - Value", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    phone.Number = row[nCount];
                                                }
                                            }
                                            // A slot without a number is dropped even if its type
                                            // column is filled; this keeps empty slots out of the
                                            // list when some rows use fewer slots than the header
                                            // allows.
                                            if (!string.IsNullOrEmpty(phone.Number))
                                            {
                                                item.PhoneNumbers.Add(phone);
                                            }
                                        }
                                    }
                                    if (maxs[1] > 0)
                                    {
                                        item.Emails = new List<EmailInfoWrapper>();
                                        for (var i = 0; i < maxs[1]; ++i)
                                        {
                                            var email = new EmailInfoWrapper();
                                            strKey = string.Format("E-mail {0:D} - Type", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    email.Type = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("E-mail {0:D} - Value", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    email.Email = row[nCount];
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(email.Email))
                                            {
                                                item.Emails.Add(email);
                                            }
                                        }
                                    }
                                    // The address list is sized from the highest slot among the
                                    // street, city, region, postal code and country columns, so a
                                    // slot named in only one of them is still read.
                                    if (maxs[2] > 0)
                                    {
                                        item.Addresses = new List<AddressInfoWrapper>();
                                        for (var i = 0; i < maxs[2]; ++i)
                                        {
                                            var addr = new AddressInfoWrapper();
                                            strKey = string.Format("Address {0:D} - Type", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    addr.Type = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Address {0:D} - Postal Code", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    addr.PostalCode = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Address {0:D} - Country", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    addr.Country = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Address {0:D} - Region", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    addr.State = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Address {0:D} - City", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    addr.City = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Address {0:D} - Street", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    addr.Street = row[nCount];
                                                }
                                            }
                                            // An address is kept when any one of its five parts is
                                            // non-empty; the type alone is not enough.
                                            if (!string.IsNullOrEmpty(addr.PostalCode) ||
                                                !string.IsNullOrEmpty(addr.Country) ||
                                                !string.IsNullOrEmpty(addr.State) ||
                                                !string.IsNullOrEmpty(addr.City) ||
                                                !string.IsNullOrEmpty(addr.Street))
                                            {
                                                item.Addresses.Add(addr);
                                            }
                                        }
                                    }
                                    if (maxs[3] > 0)
                                    {
                                        item.Urls = new List<UrlInfoWrapper>();
                                        for (var i = 0; i < maxs[3]; ++i)
                                        {
                                            var url = new UrlInfoWrapper();
                                            strKey = string.Format("Website {0:D} - Type", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    url.Type = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Website {0:D} - Value", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    url.Url = row[nCount];
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(url.Url))
                                            {
                                                item.Urls.Add(url);
                                            }
                                        }
                                    }
                                    // Event values must parse as dates; a value that does not
                                    // parse leaves Date empty and the slot is dropped by the check
                                    // below.
                                    if (maxs[4] > 0)
                                    {
                                        item.Dates = new List<DateInfoWrapper>();
                                        for (var i = 0; i < maxs[4]; ++i)
                                        {
                                            var date = new DateInfoWrapper();
                                            strKey = string.Format("Event {0:D} - Type", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    date.Type = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Event {0:D} - Value", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    var str = row[nCount];
                                                    var dt = new DateTime();
                                                    if (DateTime.TryParse(str, out dt))
                                                    {
                                                        date.Date = dt.GetStr();
                                                    }
                                                }
                                            }
                                            // Only dates that parsed survive, since Date is set
                                            // only after a successful TryParse.
                                            if (!string.IsNullOrEmpty(date.Date))
                                            {
                                                item.Dates.Add(date);
                                            }
                                        }
                                    }
                                    // The IM group count comes from both the Service and Value
                                    // columns; a slot is kept only when its Value column supplied
                                    // a user.
                                    if (maxs[5] > 0)
                                    {
                                        item.IMs = new List<IMInfoWrapper>();
                                        for (var i = 0; i < maxs[5]; ++i)
                                        {
                                            var im = new IMInfoWrapper();
                                            strKey = string.Format("IM {0:D} - Type", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    im.Type = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("IM {0:D} - Service", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    im.Service = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("IM {0:D} - Value", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    im.User = row[nCount];
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(im.User))
                                            {
                                                item.IMs.Add(im);
                                            }
                                        }
                                    }
                                    // Relation slots follow the same pattern as phones, keeping
                                    // only slots that have a non-empty related name.
                                    if (maxs[6] > 0)
                                    {
                                        item.Relateds = new List<RelatedInfoWrapper>();
                                        for (var i = 0; i < maxs[6]; ++i)
                                        {
                                            var related = new RelatedInfoWrapper();
                                            strKey = string.Format("Relation {0:D} - Type", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    related.Type = row[nCount];
                                                }
                                            }
                                            strKey = string.Format("Relation {0:D} - Value", i + 1);
                                            if (keys.ContainsKey(strKey))
                                            {
                                                var nCount = keys[strKey];
                                                if (row.Count > nCount)
                                                {
                                                    related.Related = row[nCount];
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(related.Related))
                                            {
                                                item.Relateds.Add(related);
                                            }
                                        }
                                    }
                                    // Lists created above may be empty, and IsValid looks inside
                                    // them for a usable entry, so a row with empty slot columns
                                    // and no names is rejected.
                                    if (IsValid(item))
                                    {
                                        items.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached after the row loop ends at end of file, or directly when the header line
                // was empty.
                nRet = 0;
            }
            catch
            {
                nRet = -2;
            }

            if (sr != null)
            {
                sr.Dispose();
            }

            if (fs != null)
            {
                fs.Dispose();
            }

            return nRet;
        }

        /// <summary>
        /// Loads an XML-serialized contact list from the path through ObjSerializer.LoadXml.
        /// Returns 0 only for a non-empty list, -1 when the result is empty or not a contact list,
        /// and -2 on any exception, including a missing file.
        /// </summary>
        public static int ReadFromXML(string localPath, ref List<ContactInfoWrapper> items)
        {
            var nRet = -1;

            FileStream fs = null;

            try
            {
                // Opening the file first makes a missing or locked file fail here with -2 before
                // LoadXml is called.
                fs = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                var fileBytes = new byte[fs.Length];
                fs.Read(fileBytes, 0, fileBytes.Length);

                var obj = ObjSerializer.LoadXml(localPath, typeof(List<ContactInfoWrapper>));
                // The as-cast sets items to null when the loaded object is not a contact list, so
                // the caller's previous list is replaced either way.
                items = obj as List<ContactInfoWrapper>;
                if (items != null && items.Count > 0)
                {
                    nRet = 0;
                }
            }
            catch
            {
                nRet = -2;
            }

            if (fs != null)
            {
                fs.Dispose();
            }

            return nRet;
        }

        /// <summary>
        /// Reads the label value from the line after a grouped property. bPassed tells the caller
        /// whether src was consumed (true) or must be replayed through the main loop (false).
        /// Returns null when no label could be taken.
        /// </summary>
        private static String ReadLabelFromVCF(String src, String header, ref bool bPassed)
        {
            String strRet = null;
            // A null or empty line counts as consumed; replaying it would only repeat a read that
            // returns null or a blank line the loop skips.
            if (String.IsNullOrEmpty(src))
            {
                bPassed = true;
            }
            else if (src.Length <= header.Length)
            {
                bPassed = false;
            }
            else if (
                String.Compare(src, 0, header, 0, header.Length, true) != 0)
            {
                bPassed = false;
            }
            else
            {
                // From here the line is treated as consumed even if no label is extracted, for
                // example when the character after the header is neither ':' nor ';'.
                bPassed = true;
                // Needs at least one character after the separator. Example: with a 15-character
                // header, "item1.X-ABLabel:x" has length 17 and 17 - 15 - 1 = 1 passes.
                if (src.Length - header.Length - 1 > 0)
                {
                    if (':' == src[header.Length] || ';' == src[header.Length])
                    {
                        header = src.Substring(header.Length + 1);
                        // Values wrapped in "_$!<" and ">!$_" are unwrapped by removing four
                        // characters from each end: "_$!<Home>!$_" gives "Home". Other values are
                        // returned as written.
                        if (header.StartsWith("_$!<") && header.EndsWith(">!$_"))
                        {
                            header = header.Substring(4, header.Length - 8);
                        }
                        strRet = header;
                    }
                }
            }
            return strRet;
        }

        /// <summary>
        /// Fills keys with column positions and raises maxs to the highest slot number found for
        /// each repeated group. Slot numbers come from the single character between the group name
        /// and " - ", so only slots 1 to 9 are counted.
        /// </summary>
        private static void ReadHeaderFromCSV(String src, ref List<Int32> maxs, ref Dictionary<String, Int32> keys)
        {
            // Column names are split on every comma, without quote handling, and kept exactly as
            // written, so lookups in ReadFromCSV must match case and spacing.
            var headers = String.IsNullOrEmpty(src) ? null : src.Split(',');
            if (headers == null || headers.Length == 0)
            {
                return;
            }

            for (var i = 0; i < headers.Length; ++i)
            {
                if (!String.IsNullOrEmpty(headers[i]))
                {
                    // With a repeated column name the first position is kept, but the slot count
                    // below still runs for each occurrence.
                    if (!keys.ContainsKey(headers[i]))
                        keys.Add(headers[i], i);
                    {
                        // The patterns need a space right after the digit, so a two-digit slot
                        // such as "Phone 12 - Value" does not match and leaves maxs unchanged.
                        if (Regex.IsMatch(headers[i], "Phone \\d - Value"))
                        {
                            var count = 0;
                            // The slot digit is cut out by position: "Phone 3 - Value" has 15
                            // characters, and Substring(6, 15 - 14) gives "3". A failed parse
                            // leaves count at 0, which never raises the maximum.
                            Int32.TryParse(headers[i].Substring(6, headers[i].Length - 14), out count);
                            if (count > maxs[0])
                            {
                                maxs[0] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "E-mail \\d - Value"))
                        {
                            var count = 0;
                            Int32.TryParse(headers[i].Substring(7, headers[i].Length - 15), out count);
                            if (count > maxs[1])
                            {
                                maxs[1] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "Address \\d - Street"))
                        {
                            var count = 0;
                            // Each address column uses its own offsets; for "Address 2 - Street"
                            // (18 characters) Substring(8, 18 - 17) gives "2". All five address
                            // columns feed the same maxs[2].
                            Int32.TryParse(headers[i].Substring(8, headers[i].Length - 17), out count);
                            if (count > maxs[2])
                            {
                                maxs[2] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "Address \\d - City"))
                        {
                            var count = 0;
                            Int32.TryParse(headers[i].Substring(8, headers[i].Length - 15), out count);
                            if (count > maxs[2])
                            {
                                maxs[2] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "Address \\d - Region"))
                        {
                            var count = 0;
                            Int32.TryParse(headers[i].Substring(8, headers[i].Length - 17), out count);
                            if (count > maxs[2])
                            {
                                maxs[2] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "Address \\d - Postal Code"))
                        {
                            var count = 0;
                            // "Address 1 - Postal Code" has 23 characters, and Substring(8, 23 -
                            // 22) gives "1".
                            Int32.TryParse(headers[i].Substring(8, headers[i].Length - 22), out count);
                            if (count > maxs[2])
                            {
                                maxs[2] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "Address \\d - Country"))
                        {
                            var count = 0;
                            Int32.TryParse(headers[i].Substring(8, headers[i].Length - 18), out count);
                            if (count > maxs[2])
                            {
                                maxs[2] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "Website \\d - Value"))
                        {
                            var count = 0;
                            Int32.TryParse(headers[i].Substring(8, headers[i].Length - 16), out count);
                            if (count > maxs[3])
                            {
                                maxs[3] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "Event \\d - Value"))
                        {
                            var count = 0;
                            Int32.TryParse(headers[i].Substring(6, headers[i].Length - 14), out count);
                            if (count > maxs[4])
                            {
                                maxs[4] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "IM \\d - Service"))
                        {
                            // Both the Service and Value columns raise maxs[5]; "IM 2 - Service"
                            // (14 characters) gives Substring(3, 1) = "2".
                            var count = 0;
                            Int32.TryParse(headers[i].Substring(3, headers[i].Length - 13), out count);
                            if (count > maxs[5])
                            {
                                maxs[5] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "IM \\d - Value"))
                        {
                            var count = 0;
                            Int32.TryParse(headers[i].Substring(3, headers[i].Length - 11), out count);
                            if (count > maxs[5])
                            {
                                maxs[5] = count;
                            }
                        }
                        else if (Regex.IsMatch(headers[i], "Relation \\d - Value"))
                        {
                            var count = 0;
                            // "Relation 4 - Value" has 18 characters, and Substring(9, 18 - 17)
                            // gives "4".
                            Int32.TryParse(headers[i].Substring(9, headers[i].Length - 17), out count);
                            if (count > maxs[6])
                            {
                                maxs[6] = count;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads one record, which may span several physical lines, and splits it into cells; empty
        /// cells become null. Returns null and sets bFinished when the stream ends, including when
        /// it ends inside an unfinished record, which is then dropped.
        /// </summary>
        private static List<String> ReadRowFromCSV(StreamReader sr, ref bool bFinished)
        {
            String strs = null;
            var bCompleted = true;
            do
            {
                // A line is always read at least once, and more while the joined text has an odd
                // Count('"'), so a quoted cell containing line breaks is kept in one record.
                var strLine = sr.ReadLine();
                if (strLine == null)
                {
                    bFinished = true;
                    goto Processed;
                }

                // Continuation lines are joined with "\n", so the cell text keeps a newline where
                // the file had a line break inside quotes.
                strs = strs == null ? strLine : (strs + "\n" + strLine);
            } while (strs.Count('"')%2 != 0);

            // Reached only when the loop ends normally; bCompleted stays true only on the goto
            // path taken at end of stream.
            bCompleted = false;

            Processed:
            if (bCompleted)
            {
                return null;
            }

            // The record is first split on every comma, including commas inside quotes; the loop
            // below joins those pieces back together.
            var array = strs.Split(',');
            if (array == null || array.Length == 0)
            {
                return null;
            }

            var row = new List<String>();
            for (var i = 0; i < array.Length; ++i)
            {
                var str = array[i];
                // An empty piece is an empty cell and is stored as null, which the IsNullOrEmpty
                // checks in ReadFromCSV treat as absent.
                if (String.IsNullOrEmpty(str))
                {
                    row.Add(null);
                }
                else if (!str.Contains(",") && !str.Contains("\""))
                {
                    // Plain pieces are stored exactly as read, including surrounding spaces.
                    row.Add(str);
                }
                else
                {
                    // A one-piece record holding a quote cannot be rejoined with anything, so its
                    // cell is stored as null.
                    if (array.Length < 2)
                    {
                        row.Add(null);
                    }
                    else
                    {
                        // A piece containing a quote but not starting with one is malformed for
                        // this splitter and stored as null, keeping later cells at their
                        // positions.
                        if ('"' != str[0])
                        {
                            row.Add(null);
                        }
                        else //check the tail
                        {
                            // An odd Count('"') means the quoted cell continues into the next
                            // pieces. Example: "a,\"b,c\",d" splits into a, "b, c" and d; the
                            // second piece is odd, so c" is appended after a comma, giving "b,c",
                            // which is then unquoted to b,c.
                            var nCount = (str.Count('"'))%2;
                            if (nCount != 0)
                            {
                                var bEnd = false;
                                while (true)
                                {
                                    // The comma removed by Split is added back before each
                                    // following piece, so empty pieces inside quotes still restore
                                    // their commas.
                                    str += ",";
                                    ++i;

                                    if (i >= array.Length)
                                    {
                                        bEnd = true;
                                        break;
                                    }

                                    var strTmp = array[i];
                                    if (!String.IsNullOrEmpty(strTmp))
                                    {
                                        str += strTmp;
                                        // The piece that closes the quote has an odd Count('"');
                                        // joining stops there, and i already points at it, so the
                                        // for loop resumes after it.
                                        if (strTmp.Count('"')%2 != 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                                // When the pieces run out before the quote closes, the open cell
                                // is discarded and the row returned holds only the cells before
                                // it.
                                if (bEnd)
                                {
                                    break;
                                }
                            }
                            else if ('"' != str[str.Length - 1])
                            {
                                // A quoted piece with balanced quotes that does not end in a quote
                                // stops the whole row; cells after it are not added.
                                break;
                            }

                            // The outer quotes are removed from the end first and then the start,
                            // so the first removal does not shift the index of the second.
                            str = str.Remove(str.Length - 1, 1);
                            str = str.Remove(0, 1);
                            if (!String.IsNullOrEmpty(str))
                            {
                                // Doubled quotes inside the cell become single quotes, so "\"say
                                // \"\"hi\"\"\"" becomes say "hi".
                                str = str.Replace("\"\"", "\"");
                            }

                            row.Add(str);
                        }
                    }
                }
            }

            return row;
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// A contact is kept when any of its name, note, organization, job or birthday fields is
        /// non-empty, or when any list holds an entry with a non-empty key field. Null returns
        /// false. The Yomi name fields and Headshot are not considered, so a contact with only
        /// those is rejected.
        /// </summary>
        private static bool IsValid(ContactInfoWrapper info)
        {
            var bRet = false;

            if (info != null)
            {
                if (!string.IsNullOrEmpty(info.FirstName))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.MiddleName))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.LastName))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.NickName))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.Prefix))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.Suffix))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.Note))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.Company))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.Department))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.Job))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.Birthday))
                {
                    bRet = true;
                }
                else if (!string.IsNullOrEmpty(info.NickName))
                {
                    bRet = true;
                }
                else
                {
                    // List checks run only when every scalar field is empty; each one jumps to
                    // Cleanup on the first usable entry, so later lists are not examined.
                    if (info.PhoneNumbers != null && info.PhoneNumbers.Count > 0)
                    {
                        var phone = info.PhoneNumbers.Find(p => !string.IsNullOrEmpty(p.Number));
                        if (phone != null)
                        {
                            bRet = true;
                            goto Cleanup;
                        }
                    }
                    if (info.Emails != null && info.Emails.Count > 0)
                    {
                        var email = info.Emails.Find(p => !string.IsNullOrEmpty(p.Email));
                        if (email != null)
                        {
                            bRet = true;
                            goto Cleanup;
                        }
                    }
                    // An address counts if any of its parts is set, including CountryCode, which
                    // the readers here never fill.
                    if (info.Addresses != null && info.Addresses.Count > 0)
                    {
                        var addr = info.Addresses.Find(p => !string.IsNullOrEmpty(p.PostalCode) ||
                                                            !string.IsNullOrEmpty(p.CountryCode) ||
                                                            !string.IsNullOrEmpty(p.Country) ||
                                                            !string.IsNullOrEmpty(p.State) ||
                                                            !string.IsNullOrEmpty(p.City) ||
                                                            !string.IsNullOrEmpty(p.Street));
                        if (addr != null)
                        {
                            bRet = true;
                            goto Cleanup;
                        }
                    }
                    if (info.Urls != null && info.Urls.Count > 0)
                    {
                        var url = info.Urls.Find(p => !string.IsNullOrEmpty(p.Url));
                        if (url != null)
                        {
                            bRet = true;
                            goto Cleanup;
                        }
                    }
                    if (info.Dates != null && info.Dates.Count > 0)
                    {
                        var date = info.Dates.Find(p => !string.IsNullOrEmpty(p.Date));
                        if (date != null)
                        {
                            bRet = true;
                            goto Cleanup;
                        }
                    }
                    if (info.IMs != null && info.IMs.Count > 0)
                    {
                        var im = info.IMs.Find(p => !string.IsNullOrEmpty(p.User));
                        if (im != null)
                        {
                            bRet = true;
                            goto Cleanup;
                        }
                    }
                    if (info.Relateds != null && info.Relateds.Count > 0)
                    {
                        var related = info.Relateds.Find(p => !string.IsNullOrEmpty(p.Related));
                        if (related != null)
                        {
                            bRet = true;
                            goto Cleanup;
                        }
                    }
                }
            }

            // Reached with false when info is null or when no field or list entry holds data.
            Cleanup:
            return bRet;
        }

        #endregion
    }
}
