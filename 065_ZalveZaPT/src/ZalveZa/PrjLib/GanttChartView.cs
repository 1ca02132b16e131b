// ZalveZa.PrjLib's Gantt chart controls, in no file: written from their one caller, PT's process project page
// (PTProductProcessProject and its result PTProductProcessProjectInvoice_Result), plainly. The view lists its tasks
// (a bound list of Task) in its task grid and draws each as a bar from its start for its work hours (HourScale pixels
// an hour) on its chart area, from the day its date scroll bar shows; the task grid answers the tree questions from
// the tasks' indent levels. The designer builds the view's parts itself; the view finds them among its controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.PrjLib
{
    public enum ScaleType { Days, DayOfWeek }

    public enum UpdateScaleType { Reset }

    public class Task : INotifyPropertyChanged
    {
        private DateTime start = DateTime.Today;
        private double work;
        private List<Task> subTasks = new List<Task>();

        public event PropertyChangedEventHandler PropertyChanged;

        public long TaskID { get; set; }
        public long WorkProcedureNCodeID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Resources { get; set; }
        public int IndentLevel { get; set; }
        public Task ParentTask { get; set; }
        public List<Task> SubTasks { get { return subTasks; } }
        public DateTime Finish { get { return start.AddHours(work); } }

        public DateTime Start
        {
            get { return start; }
            set { start = value; OnPropertyChanged("Start"); }
        }

        public double Work
        {
            get { return work; }
            set { work = value; OnPropertyChanged("Work"); }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class TasksTreeGrid : DataGridView
    {
        public Icon TreeMinusIcon { get; set; }
        public Icon TreePlusIcon { get; set; }

        private int Level(int rowIndex)
        {
            object item = Rows[rowIndex].DataBoundItem;
            GanttChartView view = GanttChartView.Of(this);
            return item == null || view == null ? 0 : Convert.ToInt32(view.Member(item, view.IndentLevelMember) ?? 0);
        }

        public bool HasChildRows(int rowIndex)
        {
            return rowIndex + 1 < RowCount && Level(rowIndex + 1) > Level(rowIndex);
        }

        public IEnumerable<int> GetAllLevelsChildRowsIndexes(int rowIndex)
        {
            List<int> children = new List<int>();
            for (int i = rowIndex + 1; i < RowCount && Level(i) > Level(rowIndex); i++) children.Add(i);
            return children;
        }

        public int GetParentRowIndex(int rowIndex)
        {
            for (int i = rowIndex - 1; i >= 0; i--)
                if (Level(i) < Level(rowIndex)) return i;
            return -1;
        }
    }

    public class GanttChartPanel : Panel { }

    public class GanttChartVerticalScrollBar : VScrollBar { }

    public class GanttChartCurrentDateScrollBar : HScrollBar { }

    public class GanttChartHeader : Control
    {
        public float HourScale { get; set; }
        public ScaleType ScaleType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GanttChartView view = GanttChartView.Of(this);
            if (view == null || HourScale <= 0) return;
            float dayWidth = 24 * HourScale;
            for (int day = 0; day * dayWidth < Width; day++)
                e.Graphics.DrawString(view.FirstDay.AddDays(day).ToString(ScaleType == ScaleType.DayOfWeek ? "ddd" : "MM-dd"),
                    Font, Brushes.Black, day * dayWidth, 2);
        }
    }

    public class GanttChartArea : Control
    {
        public Brush DefaultAssignmentsBrush { get; set; }
        public Font DefaultAssignmentsFont { get; set; }
        public Brush DefaultBarTextsBrush { get; set; }
        public Font DefaultBarTextsFont { get; set; }
        public Brush DefaultBottomTextsBrush { get; set; }
        public Font DefaultBottomTextsFont { get; set; }
        public Brush DefaultCriticalRemainingsTextBrush { get; set; }
        public Font DefaultCriticalRemainingsTextFont { get; set; }
        public Brush DefaultLeftTextsBrush { get; set; }
        public Font DefaultLeftTextsFont { get; set; }
        public Brush DefaultTopTextsBrush { get; set; }
        public Font DefaultTopTextsFont { get; set; }
        public UpdateScaleType UpdateScaleType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GanttChartView view = GanttChartView.Of(this);
            IList tasks = view == null ? null : view.DataSource as IList;
            if (tasks == null) return;
            const int rowHeight = 23;
            for (int i = 0; i < tasks.Count; i++)
            {
                DateTime start = Convert.ToDateTime(view.Member(tasks[i], view.StartMember) ?? view.FirstDay);
                double work = Convert.ToDouble(view.Member(tasks[i], view.WorkMember) ?? 0);
                float x = (float)(start - view.FirstDay).TotalHours * view.HourScale;
                RectangleF bar = new RectangleF(x, i * rowHeight + 4, Math.Max(2f, (float)work * view.HourScale), rowHeight - 8);
                e.Graphics.FillRectangle(Brushes.SteelBlue, bar);
                e.Graphics.DrawString(Convert.ToString(view.Member(tasks[i], view.ResourcesMember)), Font, Brushes.Black, bar.Right + 2, bar.Top);
            }
        }
    }

    public class GanttChartView : Panel
    {
        private object dataSource;
        private bool showTasksTreeGrid = true;

        public GanttChartView()
        {
            HourScale = 1F;
            AutoManageParentTasks = true;
        }

        public Brush DefaultAssignmentsBrush { get; set; }
        public Font DefaultAssignmentsFont { get; set; }
        public Brush DefaultBarTextsBrush { get; set; }
        public Font DefaultBarTextsFont { get; set; }
        public Brush DefaultBottomTextsBrush { get; set; }
        public Font DefaultBottomTextsFont { get; set; }
        public Brush DefaultCriticalRemainingsTextBrush { get; set; }
        public Font DefaultCriticalRemainingsTextFont { get; set; }
        public Brush DefaultLeftTextsBrush { get; set; }
        public Font DefaultLeftTextsFont { get; set; }
        public Brush DefaultTopTextsBrush { get; set; }
        public Font DefaultTopTextsFont { get; set; }
        public float HourScale { get; set; }
        public ScaleType ScaleType { get; set; }
        public UpdateScaleType UpdateScaleType { get; set; }
        public bool ShowNonworkingDaytime { get; set; }
        public bool AutoManageParentTasks { get; set; }
        public string WorkMember { get; set; }
        public string StartMember { get; set; }
        public string ToolTipMember { get; set; }
        public string ResourcesMember { get; set; }
        public string IndentLevelMember { get; set; }

        public TasksTreeGrid TasksTreeGrid { get { return Find<TasksTreeGrid>(this); } }
        public GanttChartCurrentDateScrollBar GanttChartCurrentDateScrollBar { get { return Find<GanttChartCurrentDateScrollBar>(this); } }

        // The first day the chart shows: the date scroll bar's value counts the days from a month before today.
        internal DateTime FirstDay
        {
            get { return DateTime.Today.AddDays((GanttChartCurrentDateScrollBar == null ? 30 : GanttChartCurrentDateScrollBar.Value) - 60); }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (TasksTreeGrid != null) TasksTreeGrid.DataSource = value;
                Refresh();
            }
        }

        public bool ShowTasksTreeGrid
        {
            get { return showTasksTreeGrid; }
            set
            {
                showTasksTreeGrid = value;
                if (TasksTreeGrid != null) TasksTreeGrid.Visible = value;
            }
        }

        internal object Member(object item, string member)
        {
            PropertyDescriptor property = string.IsNullOrEmpty(member) ? null : TypeDescriptor.GetProperties(item)[member];
            return property == null ? null : property.GetValue(item);
        }

        internal static GanttChartView Of(Control control)
        {
            while (control != null && !(control is GanttChartView)) control = control.Parent;
            return control as GanttChartView;
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null) return found;
            }
            return null;
        }
    }
}

namespace ZalveZa.GA.Adapter { }
namespace ZalveZa.GA.Presentation { }
