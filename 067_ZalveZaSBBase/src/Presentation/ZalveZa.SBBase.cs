/*
 * Defines plain argument objects for presentation-layer UI events; none derives from a base class
 * here. UIGetSelectedObjectEventArgs carries a selected object's text, name and numeric ID.
 * UIOpenOperationPageEventArgs carries a business object ID, page parameters, a tag and an
 * optional operation-group table. UISetOperationDataSourceEventArgs carries one table, and the
 * remaining classes hold no state at all.
 */
using System;

namespace ZalveZa.SBBase.Presentation
{
    public class UIGetSelectedObjectEventArgs
    {
        private string _selectedObject;

        private string _selectedObjectName;

        private int _selectedObjectID;

        public UIGetSelectedObjectEventArgs()
        {
        }

        public string SelectedObject
        {
            get
            {
                return this._selectedObject;
            }

            set
            {
                // TrimEnd with an empty char array strips trailing white space, so "Order  " is
                // stored as "Order". A null value throws NullReferenceException at ToString
                // instead of being stored as null.
                this._selectedObject = value.ToString().TrimEnd(new char[0]);
            }
        }

        public string SelectedObjectName
        {
            get
            {
                return this._selectedObjectName;
            }

            set
            {
                // Same trimming rule as SelectedObject: trailing white space is dropped and null
                // throws.
                this._selectedObjectName = value.ToString().TrimEnd(new char[0]);
            }
        }

        public int SelectedObjectID
        {
            get
            {
                return this._selectedObjectID;
            }

            set
            {
                this._selectedObjectID = Convert.ToInt32(value);
            }
        }
    }

    public class UIOpenOperationPageEventArgs
    {
        private int _bizObjID;

        private object _tag;

        private string[] _pageParms;

        private System.Data.DataTable _dtOperGrp;

        /// <summary>
        /// Stores the caller's array reference rather than a copy, so later changes to that array
        /// show through PageParms. DTOperationGroup stays null until it is set separately.
        /// </summary>
        public UIOpenOperationPageEventArgs(int bizObjID, string[] pageParms, object tag)
        {
            this._bizObjID = bizObjID;
            this._pageParms = pageParms;
            this._tag = tag;
        }

        public System.Data.DataTable DTOperationGroup
        {
            get
            {
                return this._dtOperGrp;
            }

            set
            {
                this._dtOperGrp = value;
            }
        }

        public string[] PageParms
        {
            get
            {
                return this._pageParms;
            }
        }

        public int BizObjID
        {
            get
            {
                return this._bizObjID;
            }
        }

        public object Tag
        {
            get
            {
                return this._tag;
            }
        }
    }

    /// <summary>
    /// Holds no fields, so instances differ only by their type.
    /// </summary>
    public class UIOpenUserEditEventArgs
    {
        public UIOpenUserEditEventArgs()
        {
        }
    }

    public class UIOpenUserGroupEditEventArgs
    {
        public UIOpenUserGroupEditEventArgs()
        {
        }
    }

    public class UIRefreshSelectedObjectEventArgs
    {
        public UIRefreshSelectedObjectEventArgs()
        {
        }
    }

    public class UISetOperationDataSourceEventArgs
    {
        private System.Data.DataTable _dataSource;

        public UISetOperationDataSourceEventArgs()
        {
        }

        /// <summary>
        /// Null until assigned; nothing here validates or copies the table.
        /// </summary>
        public System.Data.DataTable DataSource
        {
            get
            {
                return this._dataSource;
            }

            set
            {
                this._dataSource = value;
            }
        }
    }

    public class UISetPermissionButtonStatusEventArgs
    {
        public UISetPermissionButtonStatusEventArgs()
        {
        }
    }

    public class UIUserManageQueryEventArgs
    {
        public UIUserManageQueryEventArgs()
        {
        }
    }

    public class UIValidateSelectedObjectEventArgs
    {
        public UIValidateSelectedObjectEventArgs()
        {
        }
    }
}
