/*
 * Adds a setup tree node for the msm_HParRDII parameter table. The title is the display name the
 * data table container gives that table. A click raises the shared CS editor topic and activates
 * CatParamModelRDIEditor. The table name also forms the related table list.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Navigator.BackNodes
{
    public class CatAddRDINode : SetupDBBackNodeBase
    {
        #region Constructors
        public CatAddRDINode(IBackNode parentNode)
			: base(parentNode)
        { }
        #endregion

        #region Properties

        public override string NodeSectionName	
        {
            get { return "AddRDI"; }
        }

        public override string TreeNodeTitle
        {
            get
            {
                // The title is resolved through the container on every read, so a renamed display
                // name shows up on the next access.
                var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
                var mUTable = dataTableContainer["msm_HParRDII"];
                return mUTable.TableDisplayName;
            }
        }

        public override string TreeNodeClickEventName
        {
            get { return "topic://MouseModule/CsEditorViewsActive"; }
        }

        public override string ActivateViewName
        {
            get { return "CatParamModelRDIEditor"; }
        }

        public override List<string> RelativeDBTables
        {
            get
            {
                // A new list is created per read, so callers may change it without affecting the
                // node.
                var result = new List<string>() { "msm_HParRDII" };
                return result;
            }
        }

        #endregion
    }
}
