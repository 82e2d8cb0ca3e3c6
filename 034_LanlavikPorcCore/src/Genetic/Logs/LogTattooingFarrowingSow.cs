using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Sows;

namespace Lanlavik.Porc.Core.Genetic.Logs
{
}
