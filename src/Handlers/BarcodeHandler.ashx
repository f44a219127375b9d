<%@ WebHandler Language="C#" CodeBehind="BarcodeHandler.ashx.cs" Class="BarcodeHandler" %>
