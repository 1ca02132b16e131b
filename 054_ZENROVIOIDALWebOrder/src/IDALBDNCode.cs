/*
 * Declares reads of coded items: door BOM trees and lists, one item by ID and item images, all as
 * DataTables, plus an existence check by ID, name and class.
 */
using System;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALBDNCode
    {
        DataTable getBOMDoorTree(DALExecuteArgs args);

        DataTable getBOMDoorTree_New(DALExecuteArgs args);

        DataTable getBOMDoorList(DALExecuteArgs args, t_BigID mItemPropertyNCodeID01);

        DataTable GetNCodeByID(DALExecuteArgs args, t_BigID NCodeItemID);

        Boolean VerifyIfExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName, t_ID NCodeClassID);

        DataTable GetNCodeImage(DALExecuteArgs args);
    }
}
