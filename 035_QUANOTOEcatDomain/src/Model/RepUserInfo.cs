/*
 * Carries a rep user's id and names; Browsable(false) hides UserId from property grids.
 */
using System;
using System.ComponentModel;

namespace QUANOTO.Ecat.Domain.Model;

public class RepUserInfo
{
	[Browsable(false)]
	public Guid UserId { get; set; }

	public string Email { get; set; }

	public string UserName { get; set; }

	public string FullName { get; set; }
}
