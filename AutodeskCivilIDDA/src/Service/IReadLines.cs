/*
 * Declares a delegate that takes a path string and returns lines.
 */
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.Service
{
    public delegate IEnumerable<string> IReadLines(string Path);
}
