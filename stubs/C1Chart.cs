namespace C1.Win.C1Chart
{
}
