public enum ShopPage
{
    Gift
}
