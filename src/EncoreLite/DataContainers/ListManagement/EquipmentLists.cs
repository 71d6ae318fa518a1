using System;
using System.Collections.Generic;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// A model of mask, humidifier or accessory that the user keeps, by its model Guid.
    /// </summary>
    public abstract class EquipmentModelData
    {
        public Guid ModelGuid { get; set; }

        public string Description { get; set; }
    }

    public class AccessoryData : EquipmentModelData
    {
    }

    public class HumidifierData : EquipmentModelData
    {
    }

    public class MaskData : EquipmentModelData
    {
    }

    /// <summary>
    /// The accessory models the user keeps.
    /// </summary>
    public class AccessoryList : List<AccessoryData>
    {
        private static readonly AccessoryList instance = new AccessoryList();

        private AccessoryList()
        {
        }

        public static AccessoryList Factory()
        {
            return instance;
        }

        public void AddAccessory(AccessoryData accessory)
        {
            Add(accessory);
        }

        /// <summary>
        /// The accessory of the model Guid, or null.
        /// </summary>
        public AccessoryData GetAccessory(Guid modelGuid)
        {
            return Find(accessory => accessory.ModelGuid == modelGuid);
        }
    }

    /// <summary>
    /// The humidifier models the user keeps.
    /// </summary>
    public class HumidifierList : List<HumidifierData>
    {
        private static readonly HumidifierList instance = new HumidifierList();

        private HumidifierList()
        {
        }

        public static HumidifierList Factory()
        {
            return instance;
        }

        /// <summary>
        /// The humidifier of the model Guid, or null.
        /// </summary>
        public HumidifierData GetHumidifier(Guid modelGuid)
        {
            return Find(humidifier => humidifier.ModelGuid == modelGuid);
        }
    }

    /// <summary>
    /// The mask models the user keeps.
    /// </summary>
    public class MaskList : List<MaskData>
    {
        private static readonly MaskList instance = new MaskList();

        private MaskList()
        {
        }

        public static MaskList Factory()
        {
            return instance;
        }

        /// <summary>
        /// The mask of the model Guid, or null.
        /// </summary>
        public MaskData GetMask(Guid modelGuid)
        {
            return Find(mask => mask.ModelGuid == modelGuid);
        }
    }
}
