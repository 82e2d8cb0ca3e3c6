using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars.Results;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
}
