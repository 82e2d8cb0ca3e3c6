/*
 * Specializes the generic single-value attribute view for DateTime values, adding no members of
 * its own.
 */
using System;
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class DateTimeAttributeView: 
        SingleValueAttributeView<IE.DateTimeAttribute, DateTime>
    {
		
	}
}
