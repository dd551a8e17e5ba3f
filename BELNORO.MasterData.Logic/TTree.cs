/*
 * Keeps licensing state next to a metadata tree. NodeList and GroupList are sized to match
 * MDTree.NodeList and MDTree.GroupList, so one index addresses the same node or group in both.
 * Unlocking flags a group as licensed and raises the LicensedGroups counter of every ancestor
 * node, and LockAllTemplates lowers it again. The per-feature unlocks set single flags without
 * touching counters. Index lookups rely on binary search, and GetGroupPaths climbs parent links to
 * list every node path from a root down to a group.
 */
using System;
using System.Collections.Generic;

namespace BELNORO.MasterData.Logic
{
  public class TTree
  {
    /// <summary>
    ///   Referenz auf die Metadaten-Information.
    /// </summary>
    public BELNORO.MasterData.Types.TMDTree MDTree;

    /// <summary>
    ///   Liste der Knotenelemente (starke Referenzen auf die Knoten).
    /// </summary>
    public TTreeNode[] NodeList;

    /// <summary>
    ///   Liste der Gruppenelemente (starke Referenzen auf die Gruppen).
    /// </summary>
    public TTreeGroup[] GroupList;

    public TTree(BELNORO.MasterData.Types.TMDTree aMDTree)
    {
      MDTree = aMDTree;
      // Both arrays match the metadata list lengths, so an index taken from MDTree is valid here
      // too.
      NodeList = new TTreeNode[aMDTree.NodeList.Length];
      TLib.ArrayInitialize(NodeList, typeof(TTreeNode));
      GroupList = new TTreeGroup[aMDTree.GroupList.Length];
      TLib.ArrayInitialize(GroupList, typeof(TTreeGroup));
    }

    public void UnlockTemplates(BELNORO.MasterData.Types.TMDGroupInfo aMDGroupInfo, Int32 aTemplateCount)
    {
      // A negative result means the group is not in the tree, and then nothing changes.
      Int32 lIndexOfTreeGroup = GetIndexOfMDTreeGroup(aMDGroupInfo.CatalogName, aMDGroupInfo.GroupType, aMDGroupInfo.ID);
      if (lIndexOfTreeGroup < 0) return;

      // There is no check for an already licensed group, so each call adds aTemplateCount to every
      // ancestor again. For example, two calls with 3 raise each ancestor counter by 6.
      GroupList[lIndexOfTreeGroup].IsLicensed = true;

      int[] ancestorNodeList = MDTree.GroupList[lIndexOfTreeGroup].AncestorNodeList;
      if (ancestorNodeList == null)
        return;

      foreach (int ancestorNodeIndex in ancestorNodeList)
        NodeList[ancestorNodeIndex].LicensedGroups = NodeList[ancestorNodeIndex].LicensedGroups + aTemplateCount;
    }

    public void Unlock(BELNORO.MasterData.Types.TMDTreePacket aPacket)
    {
      // A packet without groups changes nothing. Its entries are indices into GroupList, not group
      // IDs.
      if (aPacket.GroupList == null) return;
      foreach (int lIndexOfMDTreeGroup in aPacket.GroupList)
      {
        // The IsLicensed check lets a group raise its ancestor counters only once, so repeating an
        // unlock leaves the counters unchanged.
        if (!GroupList[lIndexOfMDTreeGroup].IsLicensed)
        {
          GroupList[lIndexOfMDTreeGroup].IsLicensed = true;

          int[] ancestorNodeList = MDTree.GroupList[lIndexOfMDTreeGroup].AncestorNodeList;
          if (ancestorNodeList != null)
          {
            foreach (int ancestorNodeIndex in ancestorNodeList)
              NodeList[ancestorNodeIndex].LicensedGroups = NodeList[ancestorNodeIndex].LicensedGroups + 1;
          }
        }
      }
    }

    public void UnlockAll()
    {
      if (GroupList == null) return;

      for (int groupListIndex = 0; groupListIndex < GroupList.Length; groupListIndex++)
      {
        TTreeGroup group = GroupList[groupListIndex];
        // The four extra license flags are set only for groups that were not yet licensed. An
        // already licensed group keeps whatever price, EFB, regional-price and offline-norm flags
        // it had.
        if (!group.IsLicensed)
        {
          //Lizenziert
          group.IsLicensed = true;
          group.IsLicensedPrice = true;
          group.IsLicensedEFB = true;
          group.IsLicensedRegioPreis = true;
          group.IsLicensedOfflineNorm = true;

          BELNORO.MasterData.Types.TMDTreeGroup lMDTreeGroup = MDTree.GroupList[groupListIndex];

          if (lMDTreeGroup.AncestorNodeList != null)
          {
            foreach (int ancestorNodeIndex in lMDTreeGroup.AncestorNodeList)
              NodeList[ancestorNodeIndex].LicensedGroups = NodeList[ancestorNodeIndex].LicensedGroups + 1;
          }
        }
      }
    }

    /// <summary>
    /// This and the following per-feature unlocks set only their own flag and leave IsLicensed and
    /// the ancestor counters untouched.
    /// </summary>
    public void UnlockOfflineNorm(BELNORO.MasterData.Types.TMDTreePacket aPacket)
    {
      if (aPacket.GroupList == null) return;
      foreach (int lIndexOfMDTreeGroup in aPacket.GroupList)
      {
        GroupList[lIndexOfMDTreeGroup].IsLicensedOfflineNorm = true;
      }
    }

    public void UnlockPrice(BELNORO.MasterData.Types.TMDTreePacket aPacket)
    {
      if (aPacket.GroupList == null) return;
      foreach (int lIndexOfMDTreeGroup in aPacket.GroupList)
      {
        GroupList[lIndexOfMDTreeGroup].IsLicensedPrice = true;
      }
    }

    public void UnlockEFB(BELNORO.MasterData.Types.TMDTreePacket aPacket)
    {
      if (aPacket.GroupList == null) return;
      foreach (int lIndexOfMDTreeGroup in aPacket.GroupList)
      {
        GroupList[lIndexOfMDTreeGroup].IsLicensedEFB = true;
      }
    }

    public void UnlockRegioPreis(BELNORO.MasterData.Types.TMDTreePacket aPacket)
    {
      if (aPacket.GroupList == null) return;
      foreach (int lIndexOfMDTreeGroup in aPacket.GroupList)
      {
        GroupList[lIndexOfMDTreeGroup].IsLicensedRegioPreis = true;
      }
    }

    /// <summary>
    ///   Sucht alle "Zweige" (Wurzel, Knoten, Knoten, ... , Gruppe), in denen 
    ///   die angegebene Gruppe unter dem angegebenen übergeordneten Knoten vorkommt.
    /// </summary>
    /// <param name="aGroup">Die gesuchte Gruppe.</param>
    /// <param name="ParentNodeID">Die ID des Knotens, unter dem die Gruppe auftaucht.</param>
    /// <returns>Ein Array aus Feldern, in der jedes Element ein Feld
    ///   mit den Indizes der Knoten von der Wurzel bis zum übergeordneten
    ///   Knoten der Gruppe ist.</returns>
    public int[][] GetGroupPaths(TGroup aGroup, int ParentNodeID)
    {
      // Index für die Gruppe ermitteln
      int lIndexOfMDTreeGroup = Array.BinarySearch(
        this.MDTree.GroupList, new BELNORO.MasterData.Types.TMDTreeGroup(aGroup.CatalogName, aGroup.GroupType, aGroup.ID));

      // wenn nichts gefunden wurde, mit null zurückkehren
      if (lIndexOfMDTreeGroup < 0)
        return null;

      // Collects one int array per distinct route from a root to a matching parent node.
      List<int[]> lResult = new List<int[]>();


      int[] parentNodeList = MDTree.GroupList[lIndexOfMDTreeGroup].ParentNodeList;
      // Pfade sammeln
      if (parentNodeList != null && parentNodeList.Length != 0)
      {
        foreach (int parentNodeIndex in parentNodeList)
        {
          // The node ID, not its index, is compared. For a group under nodes with IDs 10 and 20
          // and ParentNodeID 20, only paths through node 20 are collected.
          if (MDTree.NodeList[parentNodeIndex].ID == ParentNodeID)
          {
            this.CollectPaths(lResult, new List<int>(), parentNodeIndex);
          }
        }
      }

      // Returns an empty array when the group exists but no parent matches. Null is returned only
      // when the group is missing from MDTree.GroupList.
      return lResult.ToArray();
    }

    public int[][] GetGroupPaths(TGroup aGroup)
    {
      // Index für die Gruppe ermitteln
      int lIndexOfMDTreeGroup = Array.BinarySearch(
        this.MDTree.GroupList, new BELNORO.MasterData.Types.TMDTreeGroup(aGroup.CatalogName, aGroup.GroupType, aGroup.ID));

      // wenn nichts gefunden wurde, mit null zurückkehren
      if (lIndexOfMDTreeGroup < 0)
        return null;

      List<int[]> lResult = new List<int[]>();

      int[] parentNodeList = MDTree.GroupList[lIndexOfMDTreeGroup].ParentNodeList;
      // Pfade sammeln
      if (parentNodeList != null && parentNodeList.Length != 0)
      {
        // Each parent starts with a fresh list, so the branches share no state.
        foreach (int nodeIndex in parentNodeList)
          this.CollectPaths(lResult, new List<int>(), nodeIndex);
      }

      return lResult.ToArray();
    }

    private void CollectPaths(List<int[]> aResult, List<int> aCurrentPath, int aIndexOfNode)
    {
      // Inserting at the front builds the path root-first as the recursion climbs. Starting at
      // node 7, whose parent is 3, whose parent is root 0, gives [0, 3, 7].
      aCurrentPath.Insert(0, aIndexOfNode);

      int[] parentNodeList = MDTree.NodeList[aIndexOfNode].ParentNodeList;
      // sind wir schon an der Wurzel? lege aktuellen Pfad in die Ergebnisliste
      if (parentNodeList == null)
      {
        // Only a null ParentNodeList marks a root. An empty array loops zero times and adds no
        // path.
        aResult.Add(aCurrentPath.ToArray());
        return;
      }

      // Copying the path for each parent lets a node with several parents produce several
      // independent paths.
      foreach (int nodeIndex in parentNodeList)
        this.CollectPaths(aResult, new List<int>(aCurrentPath), nodeIndex);
    }

    public int GetIndexOfMDTreeNode(int aNodeID)
    {
      return GetIndexOfMDTreeNode(new BELNORO.MasterData.Types.TMDTreeNode(aNodeID));
    }
    public int GetIndexOfMDTreeNode(BELNORO.MasterData.Types.TMDTreeNode aMDTreeNode)
    {
      // Correct only if MDTree.NodeList is sorted by TMDTreeNode's ordering. The probe node is
      // built from the ID alone.
      return Array.BinarySearch(MDTree.NodeList, aMDTreeNode);
    }

    public int GetIndexOfMDTreeGroup(string aCatalogName, string aGroupType, int aGroupID)
    {
      BELNORO.MasterData.Types.TMDTreeGroup lMDTreeGroup = new BELNORO.MasterData.Types.TMDTreeGroup(aCatalogName, aGroupType, aGroupID);
      return (GetIndexOfMDTreeGroup(lMDTreeGroup));
    }

    public int GetIndexOfMDTreeGroup(BELNORO.MasterData.Types.TMDTreeGroup aMDTreeGroup)
    {
      // Like the node lookup, this requires MDTree.GroupList sorted by catalog name, group type
      // and ID as TMDTreeGroup compares them. A miss is negative.
      return Array.BinarySearch(MDTree.GroupList, aMDTreeGroup);
    }

    public bool IsChildGroup(int aIndexOfNode, int aIndexOfChild)
    {
      // IsChildGroup and GetChildNodeListIndex read the same child entry, so they take the same
      // pair of node index and child position.
      return MDTree.NodeList[aIndexOfNode].ChildNodeList[aIndexOfChild].IsGroup;
    }

    public int GetChildNodeListIndex(int aIndexOfNode, int aIndexOfChild)
    {
      return MDTree.NodeList[aIndexOfNode].ChildNodeList[aIndexOfChild].ListIndex;
    }

    public void LockAllTemplates()
    {
      if (GroupList == null) return;

      for (int groupListIndex = 0; groupListIndex < GroupList.Length; groupListIndex++)
      {
        TTreeGroup group = GroupList[groupListIndex];
        // Each licensed group subtracts 1 from every ancestor, matching the single increment of
        // Unlock and UnlockAll. The per-feature flags stay set.
        if (group.IsLicensed)
        {
          group.IsLicensed = false;

          BELNORO.MasterData.Types.TMDTreeGroup lMDTreeGroup = MDTree.GroupList[groupListIndex];

          if (lMDTreeGroup.AncestorNodeList != null)
          {
            foreach (int ancestorNodeIndex in lMDTreeGroup.AncestorNodeList)
              NodeList[ancestorNodeIndex].LicensedGroups = NodeList[ancestorNodeIndex].LicensedGroups - 1;
          }
        }
      }
    }

    public int GetRootIndex(string aType)
    {
      // Returns the node index of the first root whose Type equals aType. With no match or no
      // RootList, it falls back to MDTree.IndexOfRootNode.
      if (MDTree.RootList != null)
      {
        foreach (BELNORO.MasterData.Types.TMDTreeRoot lMDTreeRoot in MDTree.RootList)
        {
          if (lMDTreeRoot.Type == aType)
          {
            return lMDTreeRoot.IndexOfNode;
          }
        }
      }
      return MDTree.IndexOfRootNode;
    }
  }
}
