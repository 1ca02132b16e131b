/*
 * Declares the adapter for a page's field editors. It builds the editors and moves values between
 * them and a DataRow in both directions. It also changes editor status by page status, validates
 * input, tracks unsaved changes, and expands or collapses editor groups by a zero-based sequence
 * number.
 */
using System;
using System.Data;

using ZalveZa.BaseType;
using ZalveZa.UIControl;

namespace ZalveZa.IAdapter
{
	public interface IAdapterField
	{
		void Init(IAdapterFieldInitArgs args);
		void CreateEditorAuto();
		void SetFieldsValue(DataRow drRecord);
		/// <summary>
		/// The row is passed by ref, so an implementation may fill the caller's row or replace it.
		/// </summary>
		void ReadFieldsValue(ref DataRow drRecord);
		ITSEditor GetEditor(string strEditorName);
		object GetEditorValue(string strFieldName);
		Type GetFieldType(string strFieldName);
		void SetEditorValue(string strFieldName, object objValue);
		void SetEditorReadOnly(string strFieldName, bool bReadOnly);
		void ClearFieldsValue4Copy();
		void SetFieldsValueBySpOut(DataRow drRecord);
		void ChangeFieldsStatus(string strPageStatus);
		bool ValidateFields();
		/// <summary>
		/// IsInputChanged and ResetInputUnChanged go together: after a reset, later edits are
		/// reported as changed again.
		/// </summary>
		bool IsInputChanged();
		void ResetInputUnChanged();

		/// <summary>
		/// 得到分组的数量，没处理 或者没有分组 为零
		/// </summary>
		int GetGroupCount();
		/// <summary>
		/// 展开分组
		/// </summary>
		/// <param name="iGroupSeq">分组的顺序 从零开始</param>
		void ExpandGroup(int iGroupSeq);
		/// <summary>
		/// 折叠分组
		/// </summary>
		/// <param name="iGroupSeq">分组的顺序 从零开始</param>
		void CollapseGroup(int iGroupSeq);
	}
}
