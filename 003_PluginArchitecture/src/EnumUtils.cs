/*
 * Maps enum members to texts and back. A member's text comes from its DescriptionAttribute or
 * DefaultValueAttribute, or from the member name when the attribute is absent. The reverse lookups
 * scan every member of the enum type and compare those texts. Each of the four directions fills
 * its own static dictionary lazily, so reflection runs once per member or per searched text. The
 * reverse methods call the forward ones, so a reverse lookup also fills the forward caches.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
namespace PluginArchitecture
{
    [Serializable()]
    public static class EnumUtils
    {
        /// <summary>
        /// These static caches are not locked; the caches keyed by string include the enum type's
        /// name, so equal texts of different enums do not collide.
        /// </summary>
        private static Dictionary<Object, string> KeyDescriptionCache = new Dictionary<Object, string>();
        private static Dictionary<Object, string> KeyValueCache = new Dictionary<Object, string>();
        private static Dictionary<string, Object> EnumDescriptionCache = new Dictionary<string, Object>();
        private static Dictionary<string, Object> EnumValueCache = new Dictionary<string, Object>();
        /// <summary>
        /// The cache key is the boxed enum value, which compares type as well as number, so members
        /// of different enums with equal values get separate entries.
        /// </summary>
        public static string stringDescriptionOf(Enum Desc)
        {
            string ret = "";
            if (KeyDescriptionCache.ContainsKey(Desc))
            {
                ret = KeyDescriptionCache[Desc];
            }
            else
            {
                string key1 = Desc.ToString();
                FieldInfo info = Desc.GetType().GetField(key1);
                DescriptionAttribute[] attributes = (DescriptionAttribute[])
                    info.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                {
                    ret = attributes[0].Description;
                }
                else
                {
                    ret = key1;
                }
                KeyDescriptionCache[Desc] = ret;
            }
            return ret;
        }
        /// <summary>
        /// Works like stringDescriptionOf but reads DefaultValueAttribute, whose Value is turned to
        /// text with ToString, so a member marked DefaultValue(3) yields "3".
        /// </summary>
        public static string stringValueOf(this Enum value)
        {
            string ret = "";
            if (KeyValueCache.ContainsKey(value))
            {
               ret =  KeyValueCache[value];
            }
            else
            {
                string key1 = value.ToString();
                FieldInfo info = value.GetType().GetField(key1);
                DefaultValueAttribute[] attributes = (DefaultValueAttribute[])
                    info.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                if (attributes.Length > 0)
                {
                    ret = attributes[0].Value.ToString();
                }
                else
                {
                    ret =  key1;
                }
                KeyValueCache[value] = ret;
            }
            return ret;
        }
        /// <summary>
        /// Returns the first member, in Enum.GetNames order, whose stringValueOf text equals value
        /// exactly and case-sensitively. It returns null when none matches, and a miss is not
        /// cached, so a repeated miss scans again.
        /// </summary>
        public static Object enumValueOf(string value, Type enumType)
        {
            Object ret = null;
            // Prefixing the type's full name keeps equal texts of different enums apart, e.g.
            // "Ns.Color:1" and "Ns.Size:1".
            string cacheKey = enumType.FullName + ":" + value;
            if (EnumValueCache.ContainsKey(cacheKey))
            {
                ret = EnumValueCache[cacheKey];
            }
            else
            {
                string[] names =  Enum.GetNames(enumType);
                foreach(string key1 in names)
                {
                    if (stringValueOf((Enum)Enum.Parse(enumType, key1)).Equals(value))
                    {
                        ret = Enum.Parse(enumType, key1);
                        EnumValueCache[cacheKey] = ret;
                        break;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Mirrors enumValueOf using descriptions. When two members share a description, the first
        /// in Enum.GetNames order wins.
        /// </summary>
        public static Object enumDescriptionOf(string Desc, Type enumType)
        {
            Object ret = null;
            string cacheKey = enumType.FullName + ":" + Desc;
            if (EnumDescriptionCache.ContainsKey(cacheKey))
            {
                ret =  EnumDescriptionCache[cacheKey];
            }
            else
            {
                string[] names = Enum.GetNames(enumType);
                foreach(string key1 in names)
                {
                    if (stringDescriptionOf((Enum)Enum.Parse(enumType, key1)).Equals(Desc))
                    {
                        ret = Enum.Parse(enumType, key1);
                        EnumDescriptionCache[cacheKey] = ret;
                        break;
                    }
                }
            }
            return ret;
        }
    }
}
