/*
 * Declares data access for door SN formula rows with seven categories (Fram, Fan, Glass, Board,
 * Waist, Fitting, Other), each carrying a t_Formula and a t_ID number. Insert keys a row by
 * ItemNCodeID and BOMDoorHeaderID, while Update and UpdateValue take BOMDoorHeaderID alone. The
 * four getters return DataTables by item or by header.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMDoorSNFormula 
	{
	            System.Data.DataTable GetMMBOMDoorSNFormula(  DALExecuteArgs  args,  t_BigID  ItemNCodeID );

	        /// <summary>
	        /// All seven formulas come first, then the seven MulValue numbers in the same category
	        /// order. A shifted argument would land in the wrong category without a type error,
	        /// because each group shares one type.
	        /// </summary>
	        void Update(  DALExecuteArgs  args,  t_BigID  BOMDoorHeaderID , t_Formula  FramSNFormula , t_Formula  FanSNFormula , t_Formula  GlassSNFormula , t_Formula  BoardSNFormula , t_Formula  WaistSNFormula , t_Formula  FittingSNFormula , t_Formula  OtherSNFormula , t_ID  FramSNMulValue , t_ID  FanSNMulValue , t_ID  GlassSNMulValue , t_ID  BoardSNMulValue , t_ID  WaistSNMulValue , t_ID  FittingSNMulValue , t_ID  OtherSNMulValue );

	        /// <summary>
	        /// Same layout as Update, preceded by ItemNCodeID and BOMDoorHeaderID.
	        /// </summary>
	        void Insert(  DALExecuteArgs  args,  t_BigID  ItemNCodeID , t_BigID  BOMDoorHeaderID , t_Formula  FramSNFormula , t_Formula  FanSNFormula , t_Formula  GlassSNFormula , t_Formula  BoardSNFormula , t_Formula  WaistSNFormula , t_Formula  FittingSNFormula , t_Formula  OtherSNFormula , t_ID  FramSNMulValue , t_ID  FanSNMulValue , t_ID  GlassSNMulValue , t_ID  BoardSNMulValue , t_ID  WaistSNMulValue , t_ID  FittingSNMulValue , t_ID  OtherSNMulValue );

	            System.Data.DataTable GetMMBOMDoorSNFormulaByHeaderID(  DALExecuteArgs  args,  t_BigID  BOMDoorHeaderID );

	            /// <summary>
	            /// SPByHeaderIDFew and ByHeaderIDFew share one signature and take only the header
	            /// key; only the name tells them apart.
	            /// </summary>
	            System.Data.DataTable GetMMBOMDoorSNFormulaSPByHeaderIDFew(  DALExecuteArgs  args,  t_BigID  BOMDoorHeaderID );

	            System.Data.DataTable GetMMBOMDoorSNFormulaByHeaderIDFew(  DALExecuteArgs  args,  t_BigID  BOMDoorHeaderID );

	        /// <summary>
	        /// Writes the SP formulas with Value numbers rather than the formulas and MulValue
	        /// numbers Update writes, keeping the same seven-category order.
	        /// </summary>
	        void UpdateValue(  DALExecuteArgs  args,  t_BigID  BOMDoorHeaderID , t_Formula  FramSNFormulaSP , t_Formula  FanSNFormulaSP , t_Formula  GlassSNFormulaSP , t_Formula  BoardSNFormulaSP , t_Formula  WaistSNFormulaSP , t_Formula  FittingSNFormulaSP , t_Formula  OtherSNFormulaSP , t_ID  FramSNValue , t_ID  FanSNValue , t_ID  GlassSNValue , t_ID  BoardSNValue , t_ID  WaistSNValue , t_ID  FittingSNValue , t_ID  OtherSNValue );
	}
}
