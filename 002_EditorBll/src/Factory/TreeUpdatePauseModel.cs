/*
 * Pairs a tree item index with the pause state to set.
 */
using Editor.Domain.CommEnum;
using System;

namespace Editor.BLL.Factory
{
    public class TreeUpdatePauseModel
    {
        public Int64 Index;
        public EPause Pause;
    }
}
