object htmleditor: Thtmleditor
  Left = 200
  Top = 120
  Width = 660
  Height = 440
  Caption = 'HTML Editor'
  OnCreate = FormCreate
  object ToolBar1: TToolBar
    Width = 660
    ShowCaptions = True
    Images = ImageList1
    object Fontname: TComboBox
      Width = 150
      OnChange = FontnameChange
    end
    object FontSize: TComboBox
      Width = 50
      Items.Strings = (
        '8'
        '9'
        '10'
        '11'
        '12'
        '14'
        '16'
        '18'
        '20'
        '24'
        '28'
        '36')
      OnChange = FontSizeChange
    end
    object BoldButton: TToolButton
      Caption = 'B'
      Hint = 'Bold'
      Style = tbsCheck
      OnClick = BoldButtonClick
    end
    object ItalicButton: TToolButton
      Caption = 'I'
      Hint = 'Italic'
      Style = tbsCheck
      OnClick = ItalicButtonClick
    end
    object UnderlineButton: TToolButton
      Caption = 'U'
      Hint = 'Underline'
      Style = tbsCheck
      OnClick = UnderlineButtonClick
    end
    object LeftAlign: TToolButton
      Caption = 'Left'
      Hint = 'Align left'
      Style = tbsCheck
      OnClick = LeftAlignClick
    end
    object CenterAlign: TToolButton
      Caption = 'Center'
      Hint = 'Center'
      Style = tbsCheck
      OnClick = CenterAlignClick
    end
    object RightAlign: TToolButton
      Caption = 'Right'
      Hint = 'Align right'
      Style = tbsCheck
      OnClick = RightAlignClick
    end
    object URLButton: TToolButton
      Caption = 'Link'
      Hint = 'Anchor'
      Style = tbsCheck
      OnClick = URLButtonClick
    end
    object ToolButton1: TToolButton
      Caption = 'Color'
      Hint = 'Text colour'
      OnClick = ToolButton1Click
    end
    object ToolButton3: TToolButton
      Caption = 'Bkgnd'
      Hint = 'Background colour'
      OnClick = ToolButton3Click
    end
    object Superscript: TToolButton
      Caption = 'Sup'
      Hint = 'Superscript'
      Style = tbsCheck
      OnClick = SuperscriptClick
    end
    object Subscript: TToolButton
      Caption = 'Sub'
      Hint = 'Subscript'
      Style = tbsCheck
      OnClick = SubscriptClick
    end
    object ToolButton2: TToolButton
      Caption = 'BR'
      Hint = 'Line break'
      OnClick = ToolButton2Click
    end
    object ToolButton5: TToolButton
      Caption = 'Indent'
      Hint = 'Indent'
      OnClick = ToolButton5Click
    end
    object ToolButton4: TToolButton
      Caption = 'Image'
      Hint = 'Image'
      OnClick = ToolButton4Click
    end
    object ToolButton6: TToolButton
      Caption = 'Blink'
      Hint = 'Blink'
      OnClick = ToolButton6Click
    end
    object ListButton: TToolButton
      Caption = 'List'
      Hint = 'List'
      Style = tbsCheck
      OnClick = ListButtonClick
    end
    object ToolButton8: TToolButton
      Caption = 'Shadow'
      Hint = 'Shadow'
      OnClick = ToolButton8Click
    end
    object dbfields: TToolButton
      Caption = 'Fields'
      Hint = 'Insert a field name'
      Visible = False
      OnClick = dbfieldsClick
    end
    object ToolButton7: TToolButton
      Style = tbsSeparator
    end
    object ToolButton9: TToolButton
      Caption = 'Preview'
      Hint = 'Preview follows the text'
      Style = tbsCheck
      Down = True
      OnClick = ToolButton9Click
    end
    object AcceptBtn: TToolButton
      Caption = 'Accept'
      Hint = 'Accept'
      OnClick = AcceptBtnClick
    end
    object CancelBtn: TToolButton
      Caption = 'Cancel'
      Hint = 'Cancel'
      OnClick = CancelBtnClick
    end
  end
  object Memo1: TMemo
    Height = 160
    Align = alTop
    ScrollBars = ssVertical
    OnChange = Memo1Change
    OnKeyUp = Memo1KeyUp
    OnMouseDown = Memo1MouseDown
  end
  object Splitter1: TSplitter
    Height = 4
    Align = alTop
  end
  object StatusBar1: TStatusBar
    SimplePanel = True
  end
  object HTMLStaticText1: THTMLStaticText
    Align = alClient
    Color = clWindow
    OnAnchorEnter = HTMLStaticText1AnchorEnter
    OnAnchorExit = HTMLStaticText1AnchorExit
  end
  object ImageList1: TImageList
  end
  object ColorDialog1: TColorDialog
  end
  object PopupMenu1: TPopupMenu
    object Test1: TMenuItem
      Caption = 'Test'
    end
    object N11: TMenuItem
      Caption = '1'
    end
    object N21: TMenuItem
      Caption = '2'
    end
    object N31: TMenuItem
      Caption = '3'
    end
    object N441: TMenuItem
      Caption = '44'
    end
  end
end
