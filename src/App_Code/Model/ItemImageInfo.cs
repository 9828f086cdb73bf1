/*
 * An empty serializable class; ItemInfo.Images holds a list of these.
 */
namespace TuanStu.Model
{
    using System;

    [Serializable]
    public class ItemImageInfo
    {
    }
}
