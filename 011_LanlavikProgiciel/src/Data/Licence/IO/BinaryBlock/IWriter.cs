/*
 * Exposes the BinaryWriter that an implementer's binary output goes through.
 */
using Lanlavik.Data;
using System.IO;

namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
	public interface IWriter
	{
		BinaryWriter Writer { get; }
	}
}
