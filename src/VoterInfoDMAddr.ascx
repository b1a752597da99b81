<%@ Control Language="C#" Inherits="Welririx.Misc.VoterInfoDMAddr" %>
<wx:Grid id="grdDMVoterAddr" runat="server">
	<wx:GridColumn id="DATE_SIGNATURE" runat="server" />
	<wx:GridColumn id="gcDOB" DataField="DOB" runat="server" />
	<wx:GridColumn id="ELECTIONDATE" runat="server" />
	<wx:GridColumn id="gcID" DataField="ID_NUMBER" runat="server" />
	<wx:GridColumn id="NAMEFIRST" runat="server" />
	<wx:GridColumn id="NAMEMID" runat="server" />
	<wx:GridColumn id="NAMELAST" runat="server" />
	<wx:GridColumn id="PARTY" runat="server" />
	<wx:GridColumn id="PRECINCT" runat="server" />
	<wx:GridColumn id="TELEPHONE" runat="server" />
</wx:Grid>
