/*
 * Describes entity settings: each EntitySetting carries its value, id, definition and the
 * hierarchy level it was read at, fixed once at construction. EntitySettingDefinitions turns a
 * numeric id into a definition, and EntitySettings gathers settings as a plain list.
 */
using System.Collections.Generic;
using Encore.DataContainers.Entity.EntitySettingDefinition;

namespace Encore.DataContainers.Entity
{
    public enum EntityHierarchyLevel
    {
        User
    }

    /// <summary>
    /// The value of one setting and the level it was read at.
    /// </summary>
    public class EntitySetting
    {
        /// <summary>
        /// The private setters mean these five values cannot change after construction.
        /// </summary>
        public EntitySetting(bool isInherited, object value, int id, SettingDefinition definition, EntityHierarchyLevel level)
        {
            IsInherited = isInherited;
            Value = value;
            Id = id;
            Definition = definition;
            Level = level;
        }

        public bool IsInherited { get; private set; }

        public object Value { get; private set; }

        public int Id { get; private set; }

        public SettingDefinition Definition { get; private set; }

        public EntityHierarchyLevel Level { get; private set; }
    }

    /// <summary>
    /// The definitions of the settings, by id.
    /// </summary>
    public static class EntitySettingDefinitions
    {
        public static SettingDefinition GetDefinitionById(int id)
        {
            // The cast does not check the id, so 99 gives a definition with Id 99.
            return new SettingDefinition { Id = (EntitySettingDefinitionId)id };
        }
    }

    public class EntitySettings : List<EntitySetting>
    {
    }
}
