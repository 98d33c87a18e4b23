<%@ Page Language="C#" MasterPageFile="~/Main.master" Inherits="WinValidatorTest.ButtomTest" Title="WinVal 下方提示" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="panMain" runat="server">
        <p>姓名：<asp:TextBox ID="txtName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtName" ErrorMessage="请输入姓名" /></p>
        <p>邮箱：<asp:TextBox ID="txtEmail" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="请输入邮箱" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="邮箱格式不正确" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /></p>
        <p>QQ：<asp:TextBox ID="txtQQ" runat="server" />
            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtQQ" ErrorMessage="QQ号码格式不正确" ValidationExpression="[1-9]\d{4,10}" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></p>
    </asp:Panel>
</asp:Content>
