/*
 * Declares how a pending field change is encoded, merged with an earlier change, and applied to a
 * value.
 */
using UnityEngine;

namespace NCMB.Internal
{
    internal interface INCMBFieldOperation
    {
        object Encode();

        INCMBFieldOperation MergeWithPrevious(INCMBFieldOperation previous);

        object Apply(object oldValue, NCMBObject obj, string key);
    }
}
