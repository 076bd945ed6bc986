namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    /// <summary>
    /// Carries a single property change of a node's project data. The setters are private, so the
    /// values are fixed once the object is constructed.
    /// </summary>
    public class BackNodeDataChangedEventArg : System.EventArgs
	{
		/// <summary>
		/// Gets the changed backnode
		/// </summary>
		public LANNOLOR.Amelia.ProjectNodeData.Interface.IProjectData BackNode { get; private set; }

		/// <summary>
		/// Gets the changed property of specific backnode
		/// </summary>
		public string ChangedProperty { get; private set; }

		/// <summary>
		/// Gets the changed value
		/// </summary>
		public object ChangedValue { get; private set; }

		/// <summary>
		/// initialize a instance with backNodeData, changedProperty, changedValue
		/// </summary>
		/// <param name="backNodeData"></param>
		/// <param name="changedProperty"></param>
		/// <param name="changedValue"></param>
		public BackNodeDataChangedEventArg(LANNOLOR.Amelia.ProjectNodeData.Interface.IProjectData backNodeData, string changedProperty, object changedValue)
		{
			this.BackNode = backNodeData;
			this.ChangedProperty = changedProperty;
			this.ChangedValue = changedValue;
		}
	}
}
