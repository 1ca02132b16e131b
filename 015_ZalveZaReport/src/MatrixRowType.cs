/*
 * Wraps one matrix row: a height and an optional cell set. It reads them from and writes them back
 * to the RDL row object, whose Items array mixes both kinds. The Matrix and MatrixCells setters
 * keep the cell set pointing at this row as parent and at the same matrix, so the matrix can be
 * assigned before or after the cells. ChildNodes exposes only the cells, and the Chinesize pair
 * pass the translation down through them.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace ZalveZa.Report
{
    [Serializable]
    public class MatrixRowType : IReportNode, IChinesize, IHaveHeightNode, ISerializable
    {
        /// <summary>
        /// Null until an owner such as MatrixRowsType sets it. Cells built or deserialized here
        /// take this value, so they hold null until Matrix is assigned.
        /// </summary>
        private MatrixType _Matrix;
        public MatrixType Matrix
        {
            get
            { return this._Matrix; }
            set
            {
                this._Matrix = value;
                if (this._MatrixCells != null)
                {
                    this._MatrixCells.Matrix = this._Matrix;
                }
            }
        }

        private IReportNode _ParentNode;
        public IReportNode ParentNode
        {
            get { return this._ParentNode; }
            set { this._ParentNode = value; }
        }

        public List<IReportNode> ChildNodes
        {
            get
            {
                // A new list is built on each read, so adding to or removing from the returned
                // list does not change the row.
                List<IReportNode> reportNodes = new List<IReportNode>();

                if (this.MatrixCells != null)
                    reportNodes.Add(this.MatrixCells);
                
                return reportNodes;
            }
        }
        
        private Unit _Height;
        public Unit Height
        {
            get { return this._Height; }
            set { this._Height = value; }
        }

        private MatrixCellsType _MatrixCells;
        public MatrixCellsType MatrixCells
        {
            get
            { return this._MatrixCells; }
            set
            {
                this._MatrixCells = value;
                if (this._MatrixCells != null)
                {
                    this._MatrixCells.ParentNode = this;
                    this._MatrixCells.Matrix = this._Matrix;
                }
            }
        }

        public MatrixRowType()
        {
        }

        public MatrixRowType(IReportNode parentNode)
        {
            this.ParentNode = parentNode;
        }

        public MatrixRowType(IReportNode parentNode, ZalveZa.RdlReport.MatrixRowType rdlMatrixRowType)
        {
            // Items may mix kinds: a string is parsed as the height, and a cells object becomes
            // the cell set. Anything else is skipped, and a later item of the same kind replaces
            // an earlier one. For example, Items of {"0.25in", cells} gives Height 0.25in and
            // cells whose parent is this row.
            if (rdlMatrixRowType.Items != null)
            {
                for (int iMatrixRowsType = 0; iMatrixRowsType < rdlMatrixRowType.Items.Length; iMatrixRowsType++)
                {
                    Object oMatrixRowsTypeItem = rdlMatrixRowType.Items[iMatrixRowsType];

                    if (oMatrixRowsTypeItem is String)
                    {
                        this.Height = new Unit((string)oMatrixRowsTypeItem);
                    }
                    else if (oMatrixRowsTypeItem is ZalveZa.RdlReport.MatrixCellsType)
                    {
                        this.MatrixCells = new MatrixCellsType(this, (ZalveZa.RdlReport.MatrixCellsType)oMatrixRowsTypeItem);
                    }
                }
            }

            this.ParentNode = parentNode;
        }

        internal ZalveZa.RdlReport.MatrixRowType Create()
        {
            ZalveZa.RdlReport.MatrixRowType matrixRowDefinition = new ZalveZa.RdlReport.MatrixRowType();
            // The array always has two slots, height first and cells second. A slot is null when
            // the height is empty or there are no cells.
            matrixRowDefinition.Items = new Object[] { this.Height.IsEmpty ? null : this.Height.ToString(),
                                                       _MatrixCells == null? null:this._MatrixCells.Create()};
     
            return matrixRowDefinition;
        }

        #region ISerializable Members

        protected MatrixRowType(SerializationInfo info, StreamingContext context)
        {
            // ParentNode and Matrix are not stored, so they come back only when an owner sets
            // them, as MatrixRowsType.Add does. The cells go through the property setter, so their
            // parent is this row again.
            this._Height = (Unit)info.GetValue("Height", typeof(Unit));
            this.MatrixCells = (MatrixCellsType)info.GetValue("MatrixCells", typeof(MatrixCellsType));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Height", this.Height, typeof(Unit));
            info.AddValue("MatrixCells", this._MatrixCells, typeof(MatrixCellsType));
        }

        #endregion

        #region IChinesize Members

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // The only possible child is the cell set, so on a row without cells this does
            // nothing.
            foreach (IReportNode node in this.ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        #endregion
    }
}
