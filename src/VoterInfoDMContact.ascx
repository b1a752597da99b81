<%@ Control Language="C#" Inherits="Welririx.Misc.VoterInfoDMContact" %>
<wx:Grid id="grdDMVoterContact" runat="server">
	<wx:GridColumn id="ELECTIONDATE" runat="server" />
	<wx:GridColumn id="STREET" runat="server" />
	<wx:GridColumn id="SUFFIX" runat="server" />
	<wx:GridColumn id="CITY" runat="server" />
	<wx:GridColumn id="STATE" runat="server" />
	<wx:GridColumn id="ZIP" runat="server" />
	<wx:GridColumn id="TELEPHONE" runat="server" />
	<wx:GridColumn id="PRECINCT" runat="server" />
	<wx:GridColumn id="PARTY" runat="server" />
	<wx:GridColumn id="DATE_SIGNATURE" runat="server" />
	<wx:GridColumn id="ID_NUMBER" runat="server" />
</wx:Grid>
