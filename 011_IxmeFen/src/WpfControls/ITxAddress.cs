/*
 * Contract for address controls: a read-only AdrFormatter, a settable ETxAdrFormat, and
 * parameterless GetAddressText and SetAddressText methods.
 */
using System.Windows;
using sc = System.Collections;
using scg = System.Collections.Generic;
using System.Windows.Controls;
using IxmeFen.Defines;
namespace IxmeFen.WpfControls
{
	public interface ITxAddress
	{
		AdrFormatter	AdrFormatter { get; }
		ETxAdrFormat	Format { get; set; }

		void	GetAddressText	( );
		void	SetAddressText	( );
	}
}
