/*
 * Plain public fields describing one tree item to add, including its type, pause state and parent
 * index.
 */
using Editor.Domain.CommEnum;
using System;

namespace Editor.BLL.Factory
{
    public class TreeFactoryAddModel
    {
        public Int64 ID;
        public Int64 UUID;
        public EDataType ItemType;
        public String Name;
        public EPause Pause;
        public Int64 ParentIndex;
    }
}
