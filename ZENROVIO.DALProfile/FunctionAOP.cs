using System;

namespace ZENROVIO.DALProfile
{
    /// <summary>What a DAL method does to its data.</summary>
    public enum FunctionType
    {
        Read,
        Write,
        Other
    }

    /// <summary>The kind of database a DAL method runs against.</summary>
    public enum DataSource
    {
        MSSql
    }

    /// <summary>Marks a DAL method with what it does, where, and its name; nothing reads it at run time.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class FunctionAOPAttribute : Attribute
    {
        public FunctionAOPAttribute(FunctionType functionType, DataSource dataSource, string functionName)
        {
            FunctionType = functionType;
            DataSource = dataSource;
            FunctionName = functionName;
        }

        public FunctionType FunctionType { get; private set; }
        public DataSource DataSource { get; private set; }
        public string FunctionName { get; private set; }
    }
}
