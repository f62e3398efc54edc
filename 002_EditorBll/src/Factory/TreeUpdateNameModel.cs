/*
 * Pairs a tree item index with the new name to set.
 */
using System;

namespace Editor.BLL.Factory
{
    public class TreeUpdateNameModel
    {
        public Int64 Index;
        public String Name;
    }
}
