/*
 * Defines a Unity PropertyAttribute that carries a single name string supplied at construction.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 标注属性
    /// </summary>
    public class EnumAttirbute : PropertyAttribute
    {
        public string name;

        public EnumAttirbute(string name)
        {
            this.name = name;
        }
    }
}
