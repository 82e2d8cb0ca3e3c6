using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Reports.Entrances
{
}
