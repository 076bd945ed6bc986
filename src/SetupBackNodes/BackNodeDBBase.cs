using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.SetupBackNodes
{
    /// <summary>
    /// Setup node base with a virtual, generic accessor for a column value of a named table.
    /// </summary>
    public class BackNodeDBBase : LANNOLOR.Amelia.Navigator.BackNodes.SetupBackNodeBase
    {
        #region Constructors
        public BackNodeDBBase(IBackNode parent) : base(parent)
        { }
        #endregion

        /// <summary>
        /// Gets a value of type T from a property.
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columName">Name of the colum.</param>
        /// <returns></returns>
        public virtual T GetDbProperty<T>(string tableName, string columName)
        {
            // Returns default(T) unless a derived class overrides this, e.g. 0 for int and null
            // for string.
            T aValue = default(T);
            var dataSource = WorkItem.Services.Get<IDataSourcePostGIS>();
            return aValue;
        }


    }
}
