namespace Lanlavik.Porc.Core.Genetic.Reports.Overviews
{
}
