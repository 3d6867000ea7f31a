/*
 * Describes one store: its identifying Guids, its name, store and mirror folder paths, an
 * access-check flag and a folder identifier kept as a string. Every property setter passes its
 * backing field by reference to SetPropChanged from PropNotify.
 */
using System;
using System.IO;
using System.Text;
using IxmeFen.Mvvm;
using IxmeFen.Serializer;

namespace IxmeFen.Store
{
   public class StoreInfo : PropNotify
   {
      /// <summary>
      /// The enterprise, server and service ids start as Guid.Empty, the same value StoreGuid gets
      /// by default.
      /// </summary>
      private Guid m_enterpriseId = Guid.Empty;
      private Guid m_serverId = Guid.Empty;
      private Guid m_serviceId = Guid.Empty;

      private Guid m_storeGuid;

      private string m_storeName;
      private string m_storeFolder;
      private string m_mirrorFolder;

      private bool m_checkAccess;
      /// <summary>
      /// Stored as a string, unlike the other identifiers, which are Guids.
      /// </summary>
      private string m_folderGuid;

      //+ ================= PROPS

      public Guid StoreGuid { get => m_storeGuid; set => SetPropChanged(ref m_storeGuid, value); }
      public string StoreName { get => m_storeName; set => SetPropChanged(ref m_storeName, value); }

      public string StoreFolder { get => m_storeFolder; set => SetPropChanged(ref m_storeFolder, value); }

      public string MirrorFolder { get => m_mirrorFolder; set => SetPropChanged(ref m_mirrorFolder, value); }

      public Guid EnterpriseId { get => m_enterpriseId; set => SetPropChanged(ref m_enterpriseId, value); }

      public Guid ServerId { get => m_serverId; set => SetPropChanged(ref m_serverId, value); }

      public bool CheckAccess { get => m_checkAccess; set => SetPropChanged(ref m_checkAccess, value); }

      public string FolderGuid { get => m_folderGuid; set => SetPropChanged(ref m_folderGuid, value); }

      public Guid ServiceId { get => m_serviceId; set => SetPropChanged(ref m_serviceId, value); }

      public string GetJson(EJsonContent jsonContent)
      {
         return new StringWriter(new StringBuilder()).ToString();
      }
   }
}
