/*
 * Tool plugin details; new on Index hides a same-named member inherited from a base interface.
 */
using System;
using System.Drawing;

namespace TalsaTor.Interfaces
{
    public interface IToolPlugin : IIDBase, IExecutePlugin, ILoadForm
    {
        String Category { get; }
        Icon Icon { get; }

        String Description { get; }
        new int? Index { get; set; }
    }
}
