/*
 * Adds a tree node for 2D result maps. Its title comes from the shared constants, and a click
 * raises the Flooding2DViewActive event with Result2DMapsEditorView. It has no visibility rule of
 * its own.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Constants;
using LANNOLOR.Amelia.Flooding.Interface.Services;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
	public class Result2DMapsNode : SetupBackNodeBase
	{
		#region Constructors

		public Result2DMapsNode(IBackNode parentNode) : base(parentNode)
		{ }

		#endregion

		#region Properties

		public override string NodeSectionName
		{
			get { return "M2DMaps"; }
		}

		public override string TreeNodeTitle
		{
			get { return NodeViewAndSectionName.Result2DMapsNodeTitle; }
		}

		public override string ActivateViewName
		{
			get { return "Result2DMapsEditorView"; }
		}

		public override string TreeNodeClickEventName
		{
			get { return "Flooding2DViewActive"; }
		}

		#endregion
	}
}
