<%@ Page Language="C#" AutoEventWireup="true" Inherits="ICE.GenerateICEData" %>
