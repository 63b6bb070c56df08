-- Uses each binding once; the example then prints what the player sees and hears.
audio:Play_BGM(theme)
audio:Play_UI(click)

pop.uiMod, pop.controlID = mod, 1
pop.lifeTime, pop.space = 5, 40
pop:Pop()
pop:Pop()

bar:SetValue(0.75)

rich.uiMod, rich.controlID = mod, 2
rich.text = "Visit the <a>shop</a> for <img>coin</img>"
rich:Refresh()

local kind = UIRichText.RichContentType
print("the second piece is a link: " .. tostring(kind.IntToEnum(1) == kind.LinkText()))
