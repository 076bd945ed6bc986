/*
 * Gives setup pages access to the setup back-node tree through a flat lookup from node ID to
 * ISetupBackNode, built by InitializeService from the root node. After that call, every other
 * method resolves the ID through the lookup and then reads the node's project data, forwards an
 * edit to the node, or asks it to re-check its visibility. Unknown IDs are quietly ignored, or
 * give null. The two map-projection methods read and write the MapProjection of the node
 * registered as "CoorSys", so they depend on InitializeService having run with a tree that
 * contains that node.
 */
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator.Services
{
    public class SetupDataAccessor : ISetupDataAccessor
    {
        /// <summary>
        /// Maps node ID to setup back node. It starts empty, so calls made before InitializeService
        /// find nothing and do nothing.
        /// </summary>
        private Dictionary<string, ISetupBackNode> _backNodeDictionary = new Dictionary<string, ISetupBackNode>();

        #region ISetupDataAccessor Members

        /// <summary>
        /// Update self service with root data node
        /// </summary>
        /// <param name="rootNode"></param>
        public void InitializeService(IBackNode rootNode)
        {
            // A non-null root must implement ISetupBackNode, or the cast below throws
            // InvalidCastException.
            if (rootNode != null)
            {
                // Replaces the whole lookup with the one the root node returns, so IDs from an
                // earlier tree no longer resolve.
                _backNodeDictionary = ((ISetupBackNode) rootNode).GetNodeIdDictionary();
            }
            else
            {
                // A null root empties the lookup, so later queries return null and updates do
                // nothing.
                _backNodeDictionary.Clear();
            }
        }

        /// <summary>
        /// Returns data of speciefied back node
        /// </summary>
        /// <param name="backNodeId"></param>
        /// <returns></returns>
        public IProjectData GetBackNodeData(string backNodeId)
        {
            ISetupBackNode node = null;
            // backNodeId must not be null, because Dictionary.ContainsKey throws
            // ArgumentNullException on a null key.
            if(_backNodeDictionary.ContainsKey(backNodeId))
            {
                node = _backNodeDictionary[backNodeId];
            }
            // Gives null both for an unknown ID and for an ID registered with a null node.
            if(node != null)
            {
                return node.BackNodeProjectData;
            }
            return null;
        }

        /// <summary>
        /// Notifies backnode that data has been changed
        /// </summary>
        /// <param name="backNodeId"></param>
        /// <param name="uiData"></param>
        /// <param name="updateAll"></param>
        public void UpdateBackNode(string backNodeId, IProjectData uiData, bool updateAll)
        {
            ISetupBackNode node = null;
            if(_backNodeDictionary.ContainsKey(backNodeId))
            {
                node = _backNodeDictionary[backNodeId];
            }
            if(node != null)
            {
                // The node itself decides what to do with the UI data and the updateAll flag.
                node.UpdataBackNode(uiData, updateAll);
            }
        }

        /// <summary>
        /// Notifies backnode that data has been changed
        /// </summary>
        /// <param name="backNodeId"></param>
        /// <param name="index"></param>
        /// <param name="action"></param>
        /// <param name="extInfo"></param>
        public void UpdataListBackNode(string backNodeId, int index, ListNodeChangedAction action, object[] extInfo)
        {
            IBackNode backNode = null;
            if(_backNodeDictionary.ContainsKey(backNodeId))
            {
                backNode = _backNodeDictionary[backNodeId];
            }
            // Only nodes that also implement IListBackNode take list changes; any other node, or
            // an unknown ID, makes this a no-op.
            IListBackNode listNode = backNode as IListBackNode;
            if(listNode != null)
            {
                listNode.UpdateListBackNode(index, action, extInfo);
            }
        }

        public void CheckNodeVisibility(string backNodeId)
        {
            if (_backNodeDictionary.ContainsKey(backNodeId))
            {
                // The indexer is used only after ContainsKey, so an unknown ID never throws here;
                // a null entry stored under a known ID would.
                _backNodeDictionary[backNodeId].CheckNodeVisibility();
            }
        }

        #endregion

        #region IGetSetupPageManagers members

        public string GetMapProjectionString()
        {
            // Requires a "CoorSys" entry whose data is a ProjectCoordinateSystemData; a missing
            // entry gives null and the property access throws, and other data types fail the cast.
            ProjectCoordinateSystemData csData = (ProjectCoordinateSystemData)GetBackNodeData("CoorSys");
            return csData.MapProjection;
        }

        public void SetMapProjectionString(string projStr)
        {
            ProjectCoordinateSystemData csData = (ProjectCoordinateSystemData)GetBackNodeData("CoorSys");
            // Writes straight into the node's data object, so later reads through
            // GetBackNodeData("CoorSys") see the new projection.
            csData.MapProjection = projStr;
        }

        #endregion
    }
}
