namespace TuanStu.BLL
{
    public class ItemType
    {
    }
}
