// Stand-in for the spreadsheet host's application object: an in-memory sheet, a settable
// selection, the add-in list, the version and Run for macros registered with it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        object Selection { get; set; }
        AddIns AddIns { get; }
        string Version { get; set; }
        object Run(object Macro, params object[] Args);
    }

    public class Application : _Application
    {
        // The sheet's edges, shared by neighbouring cells: (horizontal, row, column). A horizontal
        // edge is the top of its cell, a vertical one its left.
        private readonly Dictionary<(bool, int, int), Border> edges = new Dictionary<(bool, int, int), Border>();

        /// <summary>
        /// The macros Run can call, by name; each gets the arguments that follow the name.
        /// </summary>
        public Dictionary<string, Func<object[], object>> Macros { get; } = new Dictionary<string, Func<object[], object>>();

        public object Selection { get; set; }

        public AddIns AddIns { get; } = new AddIns();

        public string Version { get; set; } = "16.0";

        /// <summary>
        /// Runs a registered macro; an unknown one fails as the host does.
        /// </summary>
        public object Run(object Macro, params object[] Args)
        {
            if (!Macros.TryGetValue((string)Macro, out Func<object[], object> macro))
            {
                throw new COMException("Cannot run the macro '" + Macro + "'. The macro may not be available in this workbook or all macros may be disabled.", unchecked((int)0x800A03EC));
            }
            return macro(Args);
        }

        internal Border Edge(bool horizontal, int row, int column)
        {
            if (!edges.TryGetValue((horizontal, row, column), out Border edge))
            {
                edges[(horizontal, row, column)] = edge = new Border();
            }
            return edge;
        }
    }

    public class AddIns
    {
        private readonly List<AddIn> list = new List<AddIn>();

        /// <summary>
        /// Lists an add-in by name; it is installed once Installed is set.
        /// </summary>
        public AddIn Add(string name)
        {
            AddIn addIn = new AddIn { Name = name };
            list.Add(addIn);
            return addIn;
        }

        public AddIn this[object Index]
        {
            get
            {
                return list.Find(a => a.Name == (string)Index) ?? throw new COMException("Invalid index.", unchecked((int)0x8002000B));
            }
        }
    }

    public class AddIn
    {
        public string Name { get; set; }

        public bool Installed { get; set; }
    }
}
