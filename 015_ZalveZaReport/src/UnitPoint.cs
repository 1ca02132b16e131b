/*
 * A mutable pair of Unit coordinates, X and Y, with only get and set.
 */
using System.Web.UI.WebControls;

namespace ZalveZa.Report 
{ 
    public class UnitPoint 
    { 
        private Unit _X; 
        private Unit _Y; 

        public Unit X 
        { 
            get { return _X; } 
            set { _X = value; } 
        } 

        public Unit Y 
        { 
            get { return _Y; } 
            set { _Y = value; } 
        } 
    } 
}
