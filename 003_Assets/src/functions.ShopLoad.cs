public partial class functions : UnityEngine.MonoBehaviour
{
    public void shopload(object number)
    {
        // Runs the two-argument overload as a coroutine, passing zero as the shop argument.
        StartCoroutine_Auto(shopload(number, 0));
    }

    public System.Collections.IEnumerator shopload(object number, object shop)
    {
        return LoadShop(number, shop);
    }
}
